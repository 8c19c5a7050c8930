using UnityEngine;

//Activates the given object over time
public class ActiveOnTime : MonoBehaviour
{
    public GameObject toActivate;           //Object version
    public Behaviour toActivateBehaviour;   //Andbehaviour version
    public float time = 1f;                 //Amount of time to wait
    public bool Active = true;              //What state to activate to
    public string toFind = "NULL";          //String find version

    
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Fires once: after the timer reaches zero it stays non-positive, so this block never runs
        // again.
        if (time > 0f)
        {
            time -= Time.deltaTime;
            if (time <= 0f)
            {
                // The name lookup happens when the timer fires, not at Start.
                if (toFind != "NULL")
                    toActivate = GameObject.Find(toFind);
                if (toActivate)
                    toActivate.SetActive(Active);
                if (toActivateBehaviour)
                    toActivateBehaviour.enabled = Active;

            }
        }
	}
}
