/*
 * At Awake, copies the inspector sound list into a static list so GetClip can return the first
 * clip matching a name from anywhere, with nameGetter passing the name into the Find predicate.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundTable : MonoBehaviour
{
    public List<LoggedSound> soundlist;
    static List<LoggedSound> s_soundlist;
    static string nameGetter;
    void Awake()
    {
        s_soundlist = new List<LoggedSound>(soundlist);
    }
    public static AudioClip GetClip(string Name)
    {
        nameGetter = Name;
        return s_soundlist.Find(FindName).Clip;
    }
    static bool FindName(LoggedSound other)
    {
        return other.Name == nameGetter;
    }

}
