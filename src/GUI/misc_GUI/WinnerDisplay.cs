/*
 * At Start, shows the winner's display name, sprite and win audio from its DisplaySprite. It tints
 * the image with the winner's SpriteRenderer color, keeping only the hue and forcing full
 * saturation and value.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinnerDisplay : MonoBehaviour {
    public GameObject winner;
    public Image winDisplay;
    public Text winText;
	// Use this for initialization
	void Start () {
        winText.text += winner.GetComponent<DisplaySprite>().displayName;
        winDisplay.sprite = winner.GetComponent<DisplaySprite>().displaySprite;
		winDisplay.color = winner.GetComponent<SpriteRenderer>().color;
		var newColor = winDisplay.color;
		Color.RGBToHSV (newColor, out newColor.r, out newColor.g, out newColor.b);
		newColor.b = 1;
		newColor.g = 1;
		newColor = Color.HSVToRGB (newColor.r, newColor.g, newColor.b);
		winDisplay.color = newColor;

        GetComponent<AudioSource>().clip = winner.GetComponent<DisplaySprite>().audioWin;
        GetComponent<AudioSource>().Play();
	}
}
