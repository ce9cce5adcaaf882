using UnityEngine;

public class PipeScript : MonoBehaviour
{
    public float movespeed;
    private float deadZone = -30f;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.position = gameObject.transform.position + (Vector3.left * movespeed) * Time.deltaTime;

        // Pipes past x = -30 are removed so offscreen copies do not pile up.
        if (transform.position.x < deadZone)
        {
            Destroy(gameObject);
        }
    }
}
