using System;
using UnityEngine;

//The scripts and the engine keep static state: one test at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Setup
{
    //A fresh engine with one scene, built by build, loaded
    public static void Load(Action build)
    {
        Host.Reset();
        Scenes.Register();
        Host.Scene("Test", build);
        Host.Load("Test");
    }
}
