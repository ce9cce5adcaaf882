/*
 * Controls the player object. Pressing Space sets the rigidbody's vertical velocity to flap and
 * keeps its horizontal velocity. The game ends when the object passes the camera's left, bottom or
 * top bound, or when it enters a trigger tagged Pipe. Both paths set isGameOver before calling the
 * shared Logic_Script's GameOver, so GameOver is reached once and later input and collisions are
 * ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BirdScript : MonoBehaviour
{
    public Rigidbody2D BRB;
    public float flap;
    public ParticleSystem jetTrail;
    private Logic_Script logic;
    private bool isGameOver = false;
    public float speed;
    public float accelerationTime;
    public float cooldownTimer;
    private Vector3 initpos;
    private bool acc;
    private bool cooldown;
    public bool isCollidedWithPipe = false;
    private GameObject collidedPipe;

    private float screenLeftBoundary;
    private float screenBottomBoundary;
    private float screenTopBoundary;

    void Start()
    {
        // The scoring triggers on pipes look up this same Logic_Script through the Logic tag.
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<Logic_Script>();
        jetTrail.Play();

        // Get the camera's aspect ratio and size, adjust according to your scene
        screenLeftBoundary = -Camera.main.aspect * Camera.main.orthographicSize;
        // The bounds are measured around the world origin, not the camera's position: with
        // orthographicSize 5 and aspect 16:9 they come to x -8.89, y -5 and y 5.
        screenBottomBoundary = -Camera.main.orthographicSize;
        screenTopBoundary = Camera.main.orthographicSize;

        initpos = transform.position;
    }

    void Update()
    {
        if (!isGameOver)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                BRB.velocity = new Vector2(BRB.velocity.x, flap); // constant velocity along x-axis
            }

            if (transform.position.x <= screenLeftBoundary || transform.position.y <= screenBottomBoundary || transform.position.y >= screenTopBoundary)
            {
                isGameOver = true;
                logic.GameOver();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (!isGameOver && other.CompareTag("Pipe"))
        {
            Debug.Log("Bird collided with a pipe!");
            // The flag is set before GameOver so that a second pipe trigger, or the bounds check
            // in Update, cannot call it again.
            isGameOver = true;
            logic.GameOver();
        }
    }
}
