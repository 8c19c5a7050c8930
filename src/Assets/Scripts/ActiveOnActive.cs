using UnityEngine;

//Sets objects active/disabled on enable
public class ActiveOnActive : MonoBehaviour
{
    public GameObject toActivate;       //game object version
    public Behaviour toActivateBehaviour;//behaviour version
    public bool Active = true;          //active state to set
    public string toFind = "NULL";      //optional string version

    

    void OnEnable()
    {
        // Any toFind other than "NULL" replaces toActivate with a name lookup each time this is
        // enabled.
        if (toFind != "NULL")
            toActivate = GameObject.Find(toFind);
        if (toActivate)
            toActivate.SetActive(Active);
        // Set independently, so one object and one behaviour can both be driven.
        if (toActivateBehaviour)
            toActivateBehaviour.enabled = Active;
    }

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
