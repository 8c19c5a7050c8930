using UnityEngine;

public class Camera_Rainbow : MonoBehaviour {
    Camera cam;
    public float offset = 0.001f;
	// Use this for initialization
	void Start () {
        cam = gameObject.GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        // RGBToHSV writes hue, saturation and value into r, g and b, so this Color briefly holds
        // HSV rather than RGB.
        if (cam)
        {
            var c = cam.backgroundColor;
            Color.RGBToHSV(c, out c.r, out c.g, out c.b);
            // The hue steps once per physics tick, so the speed follows the fixed timestep, not
            // the frame rate. A grey or black background has zero saturation and shows no change.
            c.r += offset;
            c = Color.HSVToRGB(c.r, c.g, c.b);
            cam.backgroundColor = c;
        }
	}
}
