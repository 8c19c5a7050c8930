/*
 * Two-player character select panel. Hovering shows a character's sprite at hoverAlpha with its
 * info text, unless that player has already locked a choice. Selecting locks the choice at full
 * alpha and plays the character's clip; selecting null clears it. The start prompt is shown only
 * while both players have a choice, and finalizeChars hands the choices to GameSettings.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharDisplayer : MonoBehaviour
{
    public GameObject pushStart;

    public Image One_display;
    public Image Two_display;
    public Text One_text;
    public Text Two_text;

    GameObject One_character;
    GameObject Two_character;

    public float fullAlpha = 1;
    public float hoverAlpha = 0.5f;

    void Awake()
    {
        pushStart.SetActive(false);
    }

    // Update is called once per frame
    void Update ()
    {
        // Holding a player's release button clears that player's choice on every frame it is held.
        if (Input.GetButton("1_release"))
        {
            SelectChar(null, 1);
        }

        if (Input.GetButton("2_release"))
        {
            SelectChar(null, 2);
        }

        if(One_character && Two_character)
        {
            pushStart.SetActive(true);
        }
        else
        {
            pushStart.SetActive(false);
        }
	}

    public void HoverChar(GameObject character, int player)
    {
        if (player == 1)
        {
            // A locked choice is not replaced by hovering.
            if (One_character)
            {
                return;
            }
            setDisplay(One_display, character, hoverAlpha, One_text, true);
        }
        else if (player == 2)
        {
            if (Two_character)
            {
                return;
            }
            setDisplay(Two_display, character, hoverAlpha, Two_text, true);
        }

    }

    public void SelectChar(GameObject character, int player)
    {
        if (player == 1)
        {
            One_character = character;
            setDisplay(One_display, character, fullAlpha, One_text, false);
        }
        else if (player == 2)
        {
            Two_character = character;
            setDisplay(Two_display, character, fullAlpha, Two_text, false);
        }
    }

    public void finalizeChars()
    {
        // Copies the choices, null included, into GameSettings statics.
        GameSettings.One_player = One_character;
        GameSettings.Two_player = Two_character;
    }


    void setDisplay(Image display, GameObject character, float alpha, Text infobox, bool setText)
    {
        // A null character hides the image and blanks the text.
        if (character)
        {
            display.sprite = character.GetComponent<DisplaySprite>().displaySprite;
            Color newcolor = display.color;
            newcolor.a = alpha;
            display.color = newcolor;
            // Hovering shows the info text; selecting blanks it and plays the character's clip if
            // there is one.
            if (setText)
            {
                infobox.text = character.GetComponent<DisplaySprite>().displayInfo;
            }
            else
            {
                AudioClip charclip = character.GetComponent<DisplaySprite>().audioName;
                infobox.text = "";
                if (charclip)
                {
                    GetComponent<AudioSource>().clip = charclip;
                    GetComponent<AudioSource>().Play();
                }
            }
        }
        else
        {
            Color newcolor = display.color;
            newcolor.a = 0;
            display.color = newcolor;
            display.sprite = null;
            infobox.text = "";
        }
    }
}
