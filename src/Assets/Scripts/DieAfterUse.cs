using UnityEngine;

/// <summary>
/// Needs a ParticleSystem on this object, looked up again every frame.
/// </summary>
public class DieAfterUse : MonoBehaviour {

    void Start () {

	}
	
	// Update is called once per frame
	void Update ()
    {
        // Automatically destroy gameobject when their PS completes
        if (!gameObject.GetComponent<ParticleSystem>().IsAlive())
        {
            Destroy(gameObject);
        }
    }
}
