using UnityEngine;
using UnityEngine.SceneManagement;

public class pipe_middle_script : MonoBehaviour
{
    public Logic_Script script;
    // Start is called before the first frame update
    private void Start()
    {
        script = GameObject.FindGameObjectWithTag("Logic").GetComponent<Logic_Script>();
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only objects on layer 3 score; other colliders that pass through the gap are ignored.
        if (collision.gameObject.layer == 3)
        {
            script.AddScore();
        }
    }
}
