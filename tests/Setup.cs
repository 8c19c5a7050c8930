using System;
using UnityEngine;
using UnityEngine.UI;

//The scripts and the engine keep static state: one test at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Setup
{
    //A fresh engine with the example's prefabs and one scene, built by build, loaded
    public static void Load(Action build)
    {
        // Reset comes before Register so each test starts from empty engine state.
        Host.Reset();
        Scenes.Register();
        Host.Scene("Test", build);
        Host.Load("Test");
    }

    //The example's match, player one made by one if given; players in number order
    public static GameObject[] Match(Func<GameObject> one = null)
    {
        Host.Reset();
        Scenes.Register();
        // Player one is set before loading, so the match spawns it in place of the default.
        GameSettings.One_player = one?.Invoke() ?? Scenes.Ace;
        GameSettings.Two_player = Scenes.Duke;
        Host.Load("Match");
        return Scenes.Players();
    }

    public static T Make<T>(string name = "Test") where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    public static GameObject Canvas()
    {
        GameObject canvas = Scenes.Ui("Canvas");
        canvas.tag = "Canvas";
        return canvas;
    }

    public static T Find<T>(string name)
    {
        // GameObject.Find returns null when no active object has the name, so this throws.
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string Text(string name)
    {
        return Find<Text>(name).text;
    }

    //A wall contact, as physics reports it
    public static void Wall(GameObject player)
    {
        // Only gameObject is filled in. That is all the scripts read from the contact.
        player.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.Find("Wall left") });
    }
}
