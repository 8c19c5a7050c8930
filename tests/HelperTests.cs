using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HelperTests
{
    [Fact]
    public void TutorialSpawnsTheChosenPlayerAndATargetThatClearsOnceLaunchedFarEnough()
    {
        GameObject target = null;
        GameObject clear = null;
        Setup.Load(() =>
        {
            Scenes.Managers();
            Setup.Canvas();
            Setup.Make<ButtonTutorial>("Tutorial button").newScene = "Tutorial";
            GameObject.Find("Tutorial button").AddComponent<Image>();
        });
        target = Scenes.Character("Target");
        target.AddComponent<SetTargetID>();
        target.AddComponent<LaunchMe>().direction = Vector2.right;
        target.GetComponent<LaunchMe>().bounces = 3;
        target.AddComponent<LaunchToActive>().bounceMin = 5;
        target.GetComponent<Launchable>().playZoomEffect = false;
        Host.Scene("Tutorial", () =>
        {
            Scenes.Managers();
            Setup.Canvas();
            new GameObject("Wall left") { tag = "Wall" };
            TutorialStarter starter = Setup.Make<TutorialStarter>("Tutorial");
            starter.Clear = clear = new GameObject("Clear");
            clear.SetActive(false);
            starter.Spawn = new GameObject("Spawn").transform;
            starter.TargetSpawn = new GameObject("Target spawn").transform;
            starter.PlayerPrefab = Scenes.Ace;
            starter.Target = target;
            for (int i = 1; i < 3; i++)
                Setup.Make<Text>("P" + i + " text").gameObject.AddComponent<TutFadeIfNotID>().player = i;
        });
        Host.Step();
        Setup.Find<ButtonTutorial>("Tutorial button").Push(2);
        Host.Run(0.6f);
        GameObject[] p = Scenes.Players();
        Assert.Equal(new[] { "Target(Clone)", "Ace(Clone)" }, p.Select(x => x.name));
        Assert.Equal(0.2f, Setup.Find<Text>("P1 text").color.a);
        Assert.Equal(1f, Setup.Find<Text>("P2 text").color.a);

        Launchable launched = p[0].GetComponent<Launchable>();
        Assert.Equal(4, launched.GetCurBounces());
        Assert.False(clear.activeSelf);
        Setup.Wall(p[0]);
        Host.Run(0.3f);
        launched.Launch(Vector2.right, 2);
        Host.Step();
        Assert.True(clear.activeSelf);
    }

    [Fact]
    public void EventsLiveAFrameOrTwoUnlessImmortalAndSceneEventsClearOnLoad()
    {
        Setup.Load(() => Scenes.Managers());
        Host.Scene("Next", () => { });
        EventManager.Throw("hit");
        Assert.True(EventManager.Pass("hit"));
        Host.Step();
        Host.Step();
        Assert.False(EventManager.Pass("hit"));
        EventManager.Throw("caught");
        Assert.True(EventManager.Catch("caught"));
        Assert.True(EventManager.Catch("caught"));
        Assert.False(EventManager.Catch("caught"));
        EventManager.HardThrow("held");
        Assert.True(EventManager.HardCatch("held"));
        Assert.False(EventManager.Pass("held"));

        EventManager.HardThrow("scene");
        EventManager.GodThrow("game");
        Host.Run(1);
        Assert.True(EventManager.Pass("scene"));
        Host.Load("Next");
        Assert.False(EventManager.Pass("scene"));
        Assert.True(EventManager.Catch("game"));
        Host.Step();
        Assert.True(EventManager.Pass("game"));
        Host.Step();
        Assert.False(EventManager.Pass("game"));

        Events.xSend(Events.EventsTypes.playerMelee);
        Events.xSend(Events.EventsTypes.playerMelee);
        Assert.False(Events.xCatch(Events.EventsTypes.enemyLaunched));
        Assert.True(Events.xCatch(Events.EventsTypes.playerMelee));
        Assert.False(Events.xCatch(Events.EventsTypes.playerMelee));
    }

    [Fact]
    public void BurstsTakeTheParentsColourOrTheirOwnAndDieAfterTheirLifetime()
    {
        GameObject parent = null;
        Setup.Load(() =>
        {
            Scenes.Managers();
            parent = new GameObject("Parent");
            parent.AddComponent<SpriteRenderer>().color = new Color(0, 1, 0);
            parent.transform.localPosition = new Vector3(2, 3, 0);
        });
        ParticleCreator.CreateBurst(new ParticleBurstSettings { lifetime = 0.5f, count = 7, isChild = true, useParentColor = true }, parent);
        ParticleCreator.CreateBurst(new ParticleBurstSettings { color = new Color(1, 0, 1), lifetime = 1, count = 3 }, parent);
        ParticleSystem[] bursts = Object.FindObjectsOfType<ParticleSystem>();
        Assert.Same(parent.transform, bursts[0].transform.parent);
        Assert.Equal(new Color(0, 1, 0), bursts[0].startColor);
        Assert.Null(bursts[1].transform.parent);
        Assert.Equal(new Vector3(2, 3, 0), bursts[1].transform.position);
        Assert.Equal(new Color(1, 0, 1), bursts[1].startColor);
        Host.Run(0.6f);
        Assert.False(bursts[0]);
        Assert.True(bursts[1]);
    }

    [Fact]
    public void ColourAndSizeEffectsCycleBetweenTheirBounds()
    {
        Camera cam = null;
        ShrinkGrow ball = null;
        Image pulse = null;
        Setup.Load(() =>
        {
            cam = Setup.Make<Camera>("Camera");
            cam.backgroundColor = new Color(1, 0, 0);
            cam.gameObject.AddComponent<Camera_Rainbow>().offset = 0.1f;
            Camera_ShinkGrow zoom = cam.gameObject.AddComponent<Camera_ShinkGrow>();
            zoom.rate = 1;
            zoom.offset = 0.1f;
            ball = Setup.Make<ShrinkGrow>("Ball");
            ball.rate = 0.01f;
            ball.offset = 0.02f;
            pulse = Setup.Make<Image>("Pulse");
            FadePulse fade = pulse.gameObject.AddComponent<FadePulse>();
            fade.inSpeed = fade.outSpeed = 1;
            fade.useTrueTime = true;
        });
        float[] size = new float[40], scale = new float[40], alpha = new float[40];
        for (int i = 0; i < 40; i++)
        {
            Host.Step(0.02f);
            if (i == 0)
                Assert.Equal(0.6f, cam.backgroundColor.g, 3);
            if (i == 9)
                Assert.Equal(0f, cam.backgroundColor.g + cam.backgroundColor.b, 3);
            size[i] = cam.orthographicSize;
            scale[i] = ball.transform.localScale.x;
        }
        Assert.InRange(size.Min(), 4.87f, 4.9f);
        Assert.InRange(size.Max(), 5.1f, 5.13f);
        Assert.InRange(scale.Min(), 0.97f, 0.98f);
        Assert.InRange(scale.Max(), 1.02f, 1.03f);

        //In real time, even with the game paused
        Time.timeScale = 0;
        for (int i = 0; i < 40; i++)
        {
            Host.Step(0.02f);
            alpha[i] = pulse.color.a;
        }
        Assert.InRange(alpha.Min(), 0, 0.02f);
        Assert.Equal(0.5f, alpha.Max(), 2);
    }

    [Fact]
    public void VelocityEffectsSetKeepSlowAndSpin()
    {
        Rigidbody2D start = null, kept = null, slowed = null;
        Collider2D mud = null, air = null;
        SpinOut spin = null;
        Setup.Load(() =>
        {
            StartVelocity push = Setup.Make<StartVelocity>();
            start = push.gameObject.AddComponent<Rigidbody2D>();
            push.velocity = new Vector2(0.01f, 0);
            push.useUI = true;
            kept = Setup.Make<Rigidbody2D>();
            kept.velocity = new Vector2(0, 1);
            kept.drag = 5;
            kept.gameObject.AddComponent<ConstVelocity>().launchSpeed = 4;
            slowed = Setup.Make<Rigidbody2D>();
            slowed.velocity = new Vector2(8, 0);
            slowed.gameObject.AddComponent<SlowOnEnter>().onlyOthers = true;
            mud = Setup.Make<CircleCollider2D>();
            mud.gameObject.AddComponent<SlowOnEnter>();
            air = Setup.Make<CircleCollider2D>();
            spin = Setup.Make<SpinOut>();
            spin.spinSpeed = 90;
        });
        Host.Run(0.5f);
        Assert.Equal(10.24f, start.velocity.x, 3);
        Assert.Equal(new Vector2(0, 4), kept.velocity);
        slowed.gameObject.SendMessage("OnTriggerEnter2D", air);
        Assert.Equal(8f, slowed.velocity.x);
        slowed.gameObject.SendMessage("OnTriggerEnter2D", mud);
        Assert.Equal(4f, slowed.velocity.x);
        slowed.gameObject.SendMessage("OnTriggerExit2D", mud);
        Assert.Equal(8f, slowed.velocity.x);
        Assert.Equal(1f, (spin.transform.rotation * Vector2.right).x);
        spin.active = true;
        Host.Run(1);
        Assert.Equal(1f, (spin.transform.rotation * Vector2.right).y, 2);
    }

    [Fact]
    public void ObjectHelpersActivateAndDestroyOnTheirCues()
    {
        GameObject switcher = null, lamp = null, shown = null, timed = null, remover = null, watcher = null;
        Behaviour motor = null;
        Setup.Load(() =>
        {
            Scenes.Managers();
            lamp = new GameObject("Lamp");
            motor = lamp.AddComponent<SpinOut>();
            ActiveOnActive onActive = Setup.Make<ActiveOnActive>();
            onActive.toFind = "Lamp";
            onActive.Active = false;
            onActive.toActivateBehaviour = motor;
            switcher = onActive.gameObject;
            switcher.SetActive(false);

            shown = new GameObject("Shown");
            shown.SetActive(false);
            ActiveOnDestroy onDestroy = Setup.Make<ActiveOnDestroy>();
            onDestroy.toActivate = shown;
            onDestroy.gameObject.AddComponent<DestroyOverTime>().vanishTime_seconds = 0.5f;
            watcher = Setup.Make<DestroyWhenActive>().gameObject;
            watcher.GetComponent<DestroyWhenActive>().toTrack = shown;

            timed = new GameObject("Timed");
            timed.SetActive(false);
            ActiveOnTime onTime = Setup.Make<ActiveOnTime>();
            onTime.toActivate = timed;
            onTime.time = 0.3f;

            new GameObject("Junk");
            remover = Setup.Make<DestroyOnActive>().gameObject;
            remover.GetComponent<DestroyOnActive>().toFind = "Junk";
            remover.SetActive(false);
            Setup.Make<SetMouse>().toSet = false;
        });
        Assert.False(Cursor.visible);
        Host.Step();
        switcher.SetActive(true);
        Assert.False(lamp.activeSelf);
        Assert.False(motor.enabled);
        remover.SetActive(true);
        Host.Step();
        Assert.False(GameObject.Find("Junk"));
        Host.Run(0.35f);
        Assert.True(timed.activeSelf);
        Assert.False(shown.activeSelf);
        Host.Run(0.2f);
        Assert.True(shown.activeSelf);
        Host.Step();
        Assert.False(watcher);

        Assert.Equal("Launch", SoundTable.GetClip("Launch").name);
        Assert.Null(SoundTable.GetClip("Nothing"));
    }

    [Fact]
    public void PrefsAreDeletedAlwaysOrOnlyInTheEditor()
    {
        PlayerPrefs.SetInt("best", 1);
        Setup.Load(() => Setup.Make<DeletePrefsInEditor>());
        Assert.True(PlayerPrefs.HasKey("best"));
        Assert.Empty(Object.FindObjectsOfType<DeletePrefsInEditor>());
        Application.isEditor = true;
        Host.Load("Test");
        Application.isEditor = false;
        Assert.False(PlayerPrefs.HasKey("best"));

        PlayerPrefs.SetInt("best", 1);
        Setup.Load(() => Setup.Make<DeletePrefsAlways>());
        Assert.False(PlayerPrefs.HasKey("best"));
        Assert.Empty(Object.FindObjectsOfType<DeletePrefsAlways>());
    }
}
