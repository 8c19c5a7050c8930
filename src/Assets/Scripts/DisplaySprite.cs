/*
 * Holds display data set in the inspector: a sprite, a name, multiline info text and two audio
 * clips.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DisplaySprite : MonoBehaviour
{
    public Sprite displaySprite;
    public string displayName;
    [TextArea]
    public string displayInfo;
    public AudioClip audioName, audioWin;
}
