/*
 * Toggles pause with the start button or through Push. Pausing shows the pause screen and
 * deactivates both players and the timer. Player velocities are saved before the players are
 * deactivated and written back once they are active again. While paused, the timer is hidden every
 * frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
    GameObject player1_; Vector2 p1Speed_;
    GameObject player2_; Vector2 p2Speed_;
    public GameObject timer_;
    public string start;
    public GameObject pauseScreen_;
    bool paused_ = false;

	// Use this for initialization
	void Start ()
    {
        GameObject[] p = GameObject.FindGameObjectsWithTag("Player");
        // Needs at least two objects tagged Player when Start runs.
        player1_ = p[0];
        player2_ = p[1];
        pauseScreen_.SetActive(false);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(paused_)
        {
            timer_.SetActive(false);
        }

        if (Input.GetButtonDown(start))
        {
            Push();
        }
    }

    public void Push()
    {
        paused_ = !paused_;

        pauseScreen_.SetActive(paused_);

        if (paused_)
        {
            // Velocities are saved while the bodies are still active.
            p1Speed_ = player1_.GetComponent<Rigidbody2D>().velocity;
            p2Speed_ = player2_.GetComponent<Rigidbody2D>().velocity;
        }

        player1_.SetActive(!paused_);
        player2_.SetActive(!paused_);
        timer_.SetActive(!paused_);

        if (!paused_)
        {
            player1_.GetComponent<Rigidbody2D>().velocity = p1Speed_;
            player2_.GetComponent<Rigidbody2D>().velocity = p2Speed_;
        }
    }
}
