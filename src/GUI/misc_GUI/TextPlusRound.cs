/*
 * At Start, appends the round number to the Text and plays round1 or round2 audio for rounds 1 and
 * 2. On the last round, per RoundCounter.IsLastRound, it replaces the text with FINAL ROUND and
 * plays roundF.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextPlusRound : MonoBehaviour
{
    public AudioClip round1;
    public AudioClip round2;
    public AudioClip roundF;
	// Use this for initialization
	void Start () {
        GetComponent<Text>().text += RoundCounter.Round.ToString();
        if (RoundCounter.Round == 1)
        {
            GetComponent<AudioSource>().clip = round1;
        }
        else if (RoundCounter.Round == 2)
        {
            GetComponent<AudioSource>().clip = round2;
        }
        if (RoundCounter.IsLastRound())
        {
            GetComponent<Text>().text = "FINAL ROUND";
            GetComponent<AudioSource>().clip = roundF;
        }
        GetComponent<AudioSource>().Play();
	}
}
