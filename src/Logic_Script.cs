/*
 * Tracks the score and switches UI objects and sounds between the waiting, playing and game-over
 * states. Start loops the waiting sound. StartGame hides the start object, shows the score and
 * play objects, and sets val, the amount each pipe adds. AddScore raises val each time the total
 * lands exactly on a multiple of ten.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Logic_Script : MonoBehaviour
{
    public float playerScore;
    public Text scoreText;
    public GameObject GOS;
    public GameObject Play;
    public GameObject start;
    public GameObject score;
    public float val;
    public AudioSource starting;
    public AudioSource scoreSound;
    public AudioSource powerup;
    public AudioSource dead;
    public AudioSource wait;

    [ContextMenu ("Increase Score")]
    public void Start()
    {
        starting.Stop();
        scoreSound.Stop();
        powerup.Stop();
        dead.Stop();
        wait.loop = true;
        wait.Play();
    }
    public void StartGame(){
        wait.Stop();
        starting.Play();
        start.SetActive(false);
        score.SetActive(true);
        Play.SetActive(true);
        val = 1;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void AddScore()
    {
        scoreSound.Play();
        playerScore += val;
        scoreText.text = playerScore.ToString();
        // Because val grows, totals can skip multiples of ten. From 20 with val 3 the totals run
        // 23, 26, 29 and so on, and the next raise comes at 50.
        if (playerScore%10 == 0)
        {
            val++;
            powerup.Play();
        }
    }

    public void RestartGame()
    {
        // LoadScene takes effect at the end of the frame, so the line below still runs on this
        // instance.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        wait.Play();
    }

    public void GameOver()
    {
        GOS.SetActive(true);
        dead.Play();
    }
}
