/*
 * Round countdown from startTime. When it reaches zero, it compares the two health bars'
 * percentages, passes the leading player to RoundEnd.Time, or 0 on a tie, and then deactivates
 * itself. Stop freezes the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameTimer : MonoBehaviour {
    public float startTime = 99;
    float timeCur;

    public Text timerText;

    bool set;
    bool stop;
    public Bar_Modifier oneHP;
    public Bar_Modifier twoHP;

    public RoundEnd roundEnder;

	// Use this for initialization
	void Awake () {
        // Ensures setup and self-deactivation run only on the first Awake.
        if (set)
        {
            return;
        } else
        {
            set = true;
        }
        roundEnder.timer = this;

        timeCur = startTime;
        timerText.text = startTime.ToString();

        //start timer with round start
        gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
        if(stop)
        {
            return;
        }
        timeCur -= Time.deltaTime;
        if (timeCur <= 0)
        {
            timeCur = 0;

            if (oneHP.getCurPercent() > twoHP.getCurPercent())
            {
                roundEnder.Time(1);
            } else if (oneHP.getCurPercent() < twoHP.getCurPercent())
            {
                roundEnder.Time(2);
            }
            else
            {
                roundEnder.Time(0);
            }
            gameObject.SetActive(false);
        }

        // Rounds up, so 0.2 seconds left still shows 1, and the display reaches 0 only at expiry.
        timerText.text = Mathf.CeilToInt(timeCur).ToString();
	}

    public void Stop()
    {
        stop = true;
    }
}
