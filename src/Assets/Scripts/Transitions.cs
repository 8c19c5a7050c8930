using UnityEngine;
using UnityEngine.SceneManagement;

//Handles creating and transitioning between scenes
public class Transitions : MonoBehaviour
{
    public static GameObject fadeIn;    //Fade In transition image
    public static GameObject fadeOut = null;    //Fade out transition image
    private static bool setSpeeds;      //Used does the game time stuff once
    private static float gameSpeed;     //Save the gamespeed
    private static float fixedDT;       //Save the FixedUpdate when paused
    private static bool isRunning;      //Transition is currently going
    private static transitionType Intro;    //Type of transition for next intro

    //This handles the creation of the transitions, and the loading of the next screen
    public static void ChangeScene(string newScene, transitionType transOut, transitionType transIn)
    {
        // A request made during a running transition is dropped, not queued.
        if (isRunning)
            return;
        // Stored statically so the Transitions in the loaded scene can spawn it.
        Intro = transIn;
        SpawnOutro(transOut, newScene);
    }
    
    //Code for doing the same transition when in and when out
    public static void ChangeScene(string newScene, transitionType trans)
    {
        ChangeScene(newScene, trans, trans);
    }

    //Handles when a level was loaded
    //sets the run status
    void OnLevelWasLoaded(int level)
    {
        // Restores the time scale and fixed step saved on the first Awake, undoing any pause.
        Time.timeScale = gameSpeed;
        Time.fixedDeltaTime = fixedDT;
        // Only this clears isRunning, so every target scene needs a Transitions object.
        if (isRunning)
        {
            SpawnIntro(Intro);
            isRunning = false;
        }
    }
    //Sets core variables on awake to allow for paue speed
    void Awake()
    {
        // Statics persist across scenes, so only the first Awake ever records speeds.
        if (setSpeeds)
            return;
        gameSpeed = Time.timeScale;
        fixedDT = Time.fixedDeltaTime;
        setSpeeds = true;
    }

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        
    }

    //Create the requested transition type
    //Clears the cursors
    //Creates the specific type of transition
    static void SpawnOutro(transitionType outro, string nextScene)
    {
        isRunning = true;
        //Clear the cursors
        GameObject[] cursors = GameObject.FindGameObjectsWithTag("Cursor");
        for (int i = 0; i < cursors.Length;++i)
        {
            // Cursors are moved far off screen, not destroyed.
            cursors[i].transform.localPosition = new Vector2(10000, 10000);
        }
        GameObject toSpawn = null;
        switch (outro)
        {
            case transitionType.fade:
                toSpawn = Instantiate(fadeOut);
                break;
        }
        if (!toSpawn)
            return;
        //Set new scene
        toSpawn.GetComponent<RectTransform>().SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);
        // Placed under the "Canvas"-tagged object with zero offsets, as ChildToCanvas does.
        toSpawn.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        toSpawn.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        // The fade prefab needs SceneOnTime, which receives the target scene name.
        toSpawn.GetComponent<SceneOnTime>().nextScene = nextScene;
    }
    //Creates the requested intro
    //Must be prefab
    static void SpawnIntro(transitionType intro)
    {
        GameObject toSpawn = null;
        switch (intro)
        {
            case transitionType.fade:
                // fadeIn is the static last set by a TransitionsSetter.
                toSpawn = Instantiate(fadeIn);
                break;
        }
        if (!toSpawn)
            return;
        toSpawn.GetComponent<RectTransform>().SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);
        toSpawn.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        toSpawn.GetComponent<RectTransform>().offsetMin = Vector2.zero;
    }

    //Used to specify the type of transition to perform
    public enum transitionType : int
    {
        fade,
    }
}
