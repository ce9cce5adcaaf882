/*
 * Moves the sprite along x at speed units per second. Once it is more than one scaled sprite width
 * from x 0, it snaps back to 0, which makes a looping background.
 */
using UnityEngine;

public class Parallax : MonoBehaviour
{
    public float speed;
    private float imgwidth;

    private void Start()
    {
        Sprite sprite = GetComponent<SpriteRenderer>().sprite;
        // This is the width in world units. A 1024-pixel texture at 100 pixels per unit, scaled by
        // 2, gives 20.48.
        imgwidth = sprite.texture.width / sprite.pixelsPerUnit;
        imgwidth *= transform.localScale.x;
    }
    private void Scroll()
    {
        transform.position += new Vector3(speed * Time.deltaTime, 0f, 0f);
    }

    private void Update()
    {
        CheckRewindImage();
        Scroll();
    }
    private void CheckRewindImage()
    {
        if (Mathf.Abs(transform.position.x) > imgwidth)
        {
            transform.position = new Vector3(0f, transform.position.y, transform.position.z);
        }
    }
}
