using System.Collections.Generic;  // Needed for anything that handles data
using UnityEngine;                 // Needed for all game related

/// <summary>
/// Named string events in one static list. A plain Throw survives one Update and is removed on the
/// second.
/// </summary>
public static class EventManager
{
    // This holds our events
    static List<myEvent> allEvents = new List<myEvent>();

    // What is being search for
    static string strToCompare;
    // The last event found from Search
    static myEvent lastFound;

    // For Lists: finds a living event with the searched name
    static bool searchName(myEvent other)
    {
        if (strToCompare == other.name)
        {
            // A non-immortal event matches only within about one frame of its birth, even while it
            // is still listed.
            if (Time.realtimeSinceStartup > other.birthTime + Time.deltaTime && other.state != myEventStates.immortal)
            {
                // Bad name, but this is for naturally dated ones
                return false;
            }

            // Exists stops at the first match, so the earliest added event with this name is the
            // one acted on.
            lastFound = other;
            return true;
        }

        return false;
    }

    // For Lists: ages events, removing the dated ones
    static bool age(myEvent other)
    {
        // Born becomes dated on the first Update and is removed on the next; immortal is never
        // aged here.
        if (other.state == myEventStates.born)
        {
            other.state = myEventStates.dated;
            return false;
        }

        else if (other.state == myEventStates.dated)
        {
            return true;
        }

        return false;
    }

    static bool sceneDie(myEvent other)
    {
        return other.clearOnScene;
    }

    enum myEventStates
    {
        born,
        dated,
        immortal
    }

    class myEvent
    {
        // The name of a event, the caller
        public string name;
        // How old it is, to clear from allEvents
        public myEventStates state;
        // Used when it gets to tired of checking next Update
        public float birthTime;
        // The most important part if it should be cleared after another scene loads
        // default to true
        public bool clearOnScene;

        // The constructor made for events
        public myEvent(string name_, bool immortal = false, bool clearOnScene_ = true)
        {
            name = name_;

            if (immortal)
            {
                // This keeps birthTime far beyond any realtimeSinceStartup, so the time check in
                // searchName never rejects it.
                birthTime = float.MaxValue - Time.realtimeSinceStartup;
                state = myEventStates.immortal;
            }

            else
            {
                birthTime = Time.realtimeSinceStartup;
            }
            
            clearOnScene = clearOnScene_;
        }
    }

    public static void Update()
    {
        allEvents.RemoveAll(age);    // Clears older messages    
    }

    public static void SceneChange()
    {
        allEvents.RemoveAll(sceneDie); // Clears Scene based messages
    }

    public static void Throw(string toThrow)
    {
        allEvents.Add(new myEvent(toThrow, false));
    }

    public static void HardThrow(string toThrow)
    {
        allEvents.Add(new myEvent(toThrow, true));
    }

    public static void GodThrow(string toThrow)
    {
        // Immortal, and the only kind that survives SceneChange.
        allEvents.Add(new myEvent(toThrow, true, false));
    }

    public static bool Pass(string toPass)
    {
        strToCompare = toPass;

        // Only looks; the event stays in the list.
        return allEvents.Exists(searchName);
    }

    public static bool HardCatch(string toCatch)
    {
        strToCompare = toCatch;

        if (allEvents.Exists(searchName))
        {
            // Removes immediately, whatever the state.
            allEvents.Remove(lastFound);
            return true;
        }

        return false;
    }

    public static bool Catch(string toCatch)
    {
        strToCompare = toCatch;

        if (allEvents.Exists(searchName))
        {
            // Each Catch consumes one step: immortal to born to dated to removed. Once caught, an
            // immortal event ages normally under Update.
            if (lastFound.state == myEventStates.immortal)
            {
                lastFound.state = myEventStates.born;
                return true;
            }

            if (lastFound.state == myEventStates.born)
            {
                lastFound.state = myEventStates.dated;
                return true;
            }

            allEvents.Remove(lastFound);
            return true;
        }

        return false;
    }
}
