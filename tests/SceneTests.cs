/*
 * Tests of scene changes. Kept objects carry Stay_Alive and a DestroyOnScene. Timed objects carry
 * a DestroyOverTime and, when destroyed, fade to a scene, load one or quit. Each test builds its
 * scenes through Setup.Load and Host.Scene, then runs time through the fades.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneTests
{
    /// <summary>
    /// Builds an object kept across loads, with the given deathScene and notThisScene for its
    /// DestroyOnScene.
    /// </summary>
    static GameObject Kept(string name, string deathScene, bool notThisScene = false)
    {
        GameObject go = new GameObject(name);
        go.AddComponent<Stay_Alive>();
        DestroyOnScene death = go.AddComponent<DestroyOnScene>();
        death.deathScene = deathScene;
        death.notThisScene = notThisScene;
        return go;
    }

    static T Dying<T>(float time) where T : Component, new()
    {
        T dying = Setup.Make<T>("Dying");
        dying.gameObject.AddComponent<DestroyOverTime>().vanishTime_seconds = time;
        return dying;
    }

    [Fact]
    public void FadeLoadsTheNextSceneKeepingOneOfEachManager()
    {
        GameObject dies = null, lives = null, local = null;
        Setup.Load(() =>
        {
            Scenes.Managers();
            Setup.Canvas();
            dies = Kept("Music", "B");
            lives = Kept("Menu music", "C");
            local = Kept("Jingle", "Current", true);
        });
        Host.Scene("B", () => { Scenes.Managers(); Setup.Canvas(); });
        SoundTable table = Setup.Find<SoundTable>("Managers");
        Host.Step();
        Transitions.ChangeScene("B", Transitions.transitionType.fade);
        Host.Run(0.6f);
        // Loading B destroys the object for B and the one marked notThisScene, keeps the other,
        // and leaves one SoundTable: the first scene's.
        Assert.Equal("B", SceneManager.GetActiveScene().name);
        Assert.Same(table, Assert.Single(Object.FindObjectsOfType<SoundTable>()));
        Assert.False(dies);
        Assert.True(lives);
        Assert.False(local);
    }

    [Fact]
    public void DestroyedObjectsFadeLoadOrQuit()
    {
        Setup.Load(() =>
        {
            Scenes.Managers();
            Setup.Canvas();
            // The chain runs 0.1 s then a fade to B, 0.3 s in B then C, and 0.3 s in C then Quit,
            // which quits instead of loading.
            Dying<TranOnDestroy>(0.1f).nextScene = "B";
        });
        Host.Scene("B", () =>
        {
            Scenes.Managers();
            Setup.Canvas();
            Dying<SceneOnDeath>(0.3f).nextScene = "C";
        });
        Host.Scene("C", () =>
        {
            Dying<SceneOnDeath>(0.3f).nextScene = "Quit";
        });
        Host.Run(0.2f);
        Assert.True(GameObject.Find("Fade out(Clone)"));
        Host.Run(0.5f);
        Assert.Equal("B", SceneManager.GetActiveScene().name);
        Host.Run(0.4f);
        Assert.Equal("C", SceneManager.GetActiveScene().name);
        Assert.False(Host.quit);
        Host.Run(0.4f);
        Assert.True(Host.quit);
    }
}
