using System.Collections.Generic;
using UnityEngine;

// Attach this script to all manager objects
public class Stay_Alive : MonoBehaviour
{

    /// <summary>
    /// Keyed by GameObject name, so different managers need different names.
    /// </summary>
    static List<string> Objects = new List<string>();
    bool toRemove = true;

    void Awake()
    {
        // Throw a list of all managers, removing it when an identical one gets created
        if (Objects.Contains(gameObject.name))
        {
            // The duplicate skips removal so the original's name stays registered.
            toRemove = false;
            Destroy(gameObject);
        }
        else
        {
            // Copy in strings!
            Objects.Add(new string(gameObject.name.ToCharArray()));
            DontDestroyOnLoad(this);
        }
    }

    void Start()
    {

    }

    void OnDestroy()
    {
        if (toRemove)
        {
            Objects.Remove(gameObject.name);
        }
    }
}
