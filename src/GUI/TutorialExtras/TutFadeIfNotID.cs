/*
 * At Start, drops the Text's alpha to alpha when this label's player differs from
 * GameSettings.tutorialPlayer.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutFadeIfNotID : MonoBehaviour
{

    public float alpha = 0.2f;
    public int player = 1;
    // Use this for initialization
    void Start()
    {
        if (GameSettings.tutorialPlayer != player)
        {
            var c = GetComponent<Text>().color;
            c.a = alpha;
            GetComponent<Text>().color = c;
        }
    }
}
