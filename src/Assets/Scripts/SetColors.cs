using UnityEngine;

//Sets the color of the squash player
public class SetColors : MonoBehaviour
{
    public Color teamOne = Color.black;     //Team one / red - Note: Given color will only be the hue
    public Color teamTwo = Color.black;     //Team two / blue
    private Color startColor;               //Cache the current color

	void Start ()
    {
        //Set the raw color based on team, convert to HSV
        Color c = Color.black;
        // Teams other than 1 or 2 keep black, whose hue is 0.
        switch(GetComponent<PlayerID>().Team)
        {
            case 1:
                c = teamOne;
                break;
            case 2:
                c = teamTwo;
                break;
        }
        // The Color fields hold HSV here: r is hue, g saturation, b value.
        Color.RGBToHSV(c, out c.r, out c.g, out c.b);
        //Grab our color, convert to HSV
        Color c0 = GetComponent<SpriteRenderer>().color;
        Color.RGBToHSV(c0, out c0.r, out c0.g, out c0.b);
        //Set the hue, convert to RGB stuff
        c0.r = c.r;
        // Only the team hue is taken; the sprite keeps its saturation and value, and alpha becomes
        // 1.
        c0 = Color.HSVToRGB(c0.r, c0.g, c0.b);
        GetComponent<SpriteRenderer>().color = c0;
        startColor = c0;
    }
	
	void Update ()
    {
		
	}

    //Allows to desaturate - Used for booping
    public void Saturate(float saturation)
    {
        Color c = GetComponent<SpriteRenderer>().color;
        //Convert to HSV, change saturation, then back
        Color.RGBToHSV(c, out c.r, out c.g, out c.b);
        // Saturation is multiplied, so repeated calls compound until Restore; 0.5 halves it.
        c.g *= saturation;
        c = Color.HSVToRGB(c.r, c.g, c.b);
        GetComponent<SpriteRenderer>().color = c;
    }

    //Restores color to cache
    public void Restore()
    {
        GetComponent<SpriteRenderer>().color = startColor;
    }
}
