// The example's scenes, built as Unity would load them: the project's own classes with their
// public fields set. Sprites and clips are blank placeholders. The tests build on it too.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static builder for the example: Register fills the prefab fields once, and Match fills the
/// "Match" scene when the host builds it. Managers, Character and Match read sounds, Burst,
/// FadeOut, FadeIn, hitbox and comboEnd, so Register must run before any of them, or those links
/// are null.
/// </summary>
public static class Scenes
{
    public static GameObject Ace, Duke;     //Character prefabs
    public static GameObject FadeOut, FadeIn, Burst;
    static GameObject hitbox, comboEnd;
    /// <summary>
    /// One list of 17 logged sounds; every Managers call hands this same list instance to its
    /// SoundTable.
    /// </summary>
    static List<LoggedSound> sounds;

    //Makes the prefabs, held outside any scene, and registers the match
    public static void Register()
    {
        // Each name becomes a LoggedSound whose clip, from Clip, carries the same name and lasts
        // 0.3 s.
        sounds = new[] { "Death", "Launch", "Rebound", "Charge", "AttackStart", "AttackEnd", "WallSoft", "WallHard",
            "Combo_a", "Combo_b", "Combo_c", "Combo_d", "Combo_e", "ButtonBad", "ButtonHover", "ButtonGood", "Start" }
            .Select(n => new LoggedSound { Name = n, Clip = Clip(n) }).ToList();
        Burst = new GameObject("Burst");
        Burst.AddComponent<ParticleSystem>();
        Burst.AddComponent<DieAfterUse>();
        FadeOut = Ui("Fade out");
        FadeOut.AddComponent<Image>();
        // SceneOnTime counts Time.deltaTime down from 0.5 and loads its nextScene in the frame the
        // count reaches zero, about 30 frames at the 1/60 s step the start code uses.
        FadeOut.AddComponent<SceneOnTime>().time = 0.5f;
        FadeIn = Ui("Fade in");
        FadeIn.AddComponent<Image>();
        FadeIn.AddComponent<DestroyOverTime>().vanishTime_seconds = 0.5f;
        comboEnd = Ui("Combo end");
        comboEnd.AddComponent<DestroyOverTime>().vanishTime_seconds = 1f;
        Label("Combo count", comboEnd);
        hitbox = new GameObject("Hitbox");
        // The start code treats a hitbox as touching a player when their centres are closer than
        // 0.5 plus 0.5 times the hitbox's localScale.x.
        hitbox.AddComponent<HitBox>();
        hitbox.AddComponent<CircleCollider2D>();
        // The characters come after hitbox, since Character stores it as their attack's hitbox
        // prefab; Match is registered last, under the name the start code loads.
        Ace = Character("Ace");
        Duke = Character("Duke");
        Host.Scene("Match", Match);
    }

    //The spawned players in number order
    public static GameObject[] Players()
    {
        // Only objects of the loaded scenes are searched, so the Ace and Duke prefabs, made
        // outside any scene, never appear; only spawned copies do.
        return GameObject.FindGameObjectsWithTag("Player").OrderBy(p => p.GetComponent<PlayerID>().Number).ToArray();
    }

    public static AudioClip Clip(string name)
    {
        return new AudioClip { name = name, length = 0.3f };
    }

    public static GameObject Ui(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        // Adding a RectTransform replaces the object's Transform in place, so the parent set next
        // lists the RectTransform as its child.
        go.AddComponent<RectTransform>();
        if (parent)
            go.transform.SetParent(parent.transform);
        return go;
    }

    public static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Ui(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    //The managers object every scene holds, kept by Stay_Alive
    public static void Managers(WinCounter toWin = null)
    {
        GameObject go = new GameObject("Managers");
        go.AddComponent<Stay_Alive>();
        go.AddComponent<SoundTable>().soundlist = sounds;
        go.AddComponent<ParticleCreator>().particleBurst = Burst;
        TransitionsSetter setter = go.AddComponent<TransitionsSetter>();
        setter.fadeOut = FadeOut;
        setter.fadeIn = FadeIn;
        go.AddComponent<Transitions>();
        go.AddComponent<EventManagerUpdate>();
        go.AddComponent<RoundCounter>().toWin = toWin;
    }

    public static GameObject Character(string name)
    {
        // Builds a character prefab. SendMessage reaches scripts in the order AddComponent added
        // them, so the order below decides which script handles a wall contact or a hit first. The
        // Player tag is what Players finds on the spawned copies.
        GameObject p = new GameObject(name) { tag = "Player" };
        p.AddComponent<PlayerID>();
        p.AddComponent<PlayerStates>().particleDead = new ParticleBurstSettings { lifetime = 1, speed = 8, scale = 0.2f, count = 40, useParentColor = true };
        p.AddComponent<TargetObject>().turningRate = 720;
        p.AddComponent<HealthManager>();
        p.AddComponent<Launchable>();   //Before WallBounce: the wall that ends a launch deals no damage
        WallBounce wall = p.AddComponent<WallBounce>();
        wall.bounceDamage = 10;
        wall.stunTime = 0.2f;
        p.AddComponent<PlayerMovement>();
        p.AddComponent<DirectionalInfluence>();
        AttackMelee attack = p.AddComponent<AttackMelee>();
        attack.inputNoID = "_attack";
        attack.chargeTime = 0.5f;
        attack.chargeSpeedBonus = 1;
        attack.chargeRecMult = 0.5f;
        attack.recoveryTime = 0.2f;
        attack.hitboxPrefab = hitbox;
        // One hit, 0.1 s after the attack starts, placed 1 unit along the local x axis. The start
        // code holds attack for about 0.6 s before releasing it, longer than the 0.5 s chargeTime.
        attack.hitboxes = new List<HitBoxMaker> { new HitBoxMaker { startup = 0.1f, spawnPoint = new Vector3(1, 0, 0), scale = 1,
            damage = 10, activeTime = 0.15f, bounces = 3, chargeBonus = 2, chargeScaleBonus = 0.5f } };
        attack.particleCharge = new ParticleBurstSettings { lifetime = 0.3f, speed = 4, scale = 0.1f, count = 10, isChild = true, useParentColor = true };
        SetColors colors = p.AddComponent<SetColors>();
        colors.teamOne = new Color(1, 0, 0);
        colors.teamTwo = new Color(0, 0, 1);
        p.AddComponent<SpinOut>().spinSpeed = 360;
        p.AddComponent<SelfDestruct>();
        DisplaySprite display = p.AddComponent<DisplaySprite>();
        display.displaySprite = new Sprite();
        display.displayName = name;
        display.displayInfo = name + " launches with one charged swing";
        display.audioName = Clip(name);
        display.audioWin = Clip(name + " wins");
        p.AddComponent<SpriteRenderer>().color = new Color(1, 0.5f, 0.5f);
        p.AddComponent<AudioSource>();
        p.AddComponent<Rigidbody2D>().drag = 5;
        // The default radius 0.5 matches the Radius the start code uses for wall and hitbox
        // contacts.
        p.AddComponent<CircleCollider2D>();
        // A child trigger of radius 2 that starts with CloseZoom disabled; SetParent keeps its
        // world position, the origin, so it sits on the character's centre.
        GameObject zoom = new GameObject("Close zoom");
        zoom.AddComponent<CircleCollider2D>().radius = 2;
        zoom.AddComponent<CloseZoom>().enabled = false;
        zoom.transform.SetParent(p.transform);
        return p;
    }

    static Bar_Modifier Bar(string name, GameObject canvas, float refill)
    {
        GameObject go = Ui(name + " bar", canvas);
        go.AddComponent<Image>().color = new Color(0, 1, 0);
        Bar_Modifier bar = go.AddComponent<Bar_Modifier>();
        bar.value_norm = 100;
        bar.refill_value = refill;
        bar.refill_buffer = 2;
        bar.refill_color = new Color(0.5f, 0.5f, 0.5f);
        bar.nearfull_color = new Color(0.5f, 1, 0);
        bar.topQ_color = new Color(1, 1, 0);
        bar.midQ_color = new Color(1, 0.5f, 0);
        bar.lowQ_color = new Color(1, 0, 0);
        // The counter text is a sibling on the canvas named after the bar, not a child of the bar
        // object, so the start code prints it under that name, for example "P1 health".
        bar.text_counter = Label(name, canvas);
        return bar;
    }

    static WinCounter Wins(string name, GameObject canvas)
    {
        WinCounter wins = Ui(name + " wins", canvas).AddComponent<WinCounter>();
        // Two tokens, children of the wins object and inactive until shown; the start code prints
        // "[P1 token 1]" and the like when one becomes findable.
        wins.winTokens = new List<GameObject> { Ui(name + " token 1", wins.gameObject), Ui(name + " token 2", wins.gameObject) };
        wins.winTokens.ForEach(t => t.SetActive(false));
        return wins;
    }

    /// <summary>
    /// Panels start inactive. With a nextScene, the panel also gets DestroyOverTime at 1.5 s and
    /// TranOnDestroy naming that scene; with null, as for FINISH, it gets neither.
    /// </summary>
    static GameObject Panel(string name, GameObject canvas, string nextScene)
    {
        GameObject panel = Ui(name, canvas);
        Label(name + " text", panel, name);
        if (nextScene != null)
        {
            panel.AddComponent<DestroyOverTime>().vanishTime_seconds = 1.5f;
            panel.AddComponent<TranOnDestroy>().nextScene = nextScene;
        }
        panel.SetActive(false);
        return panel;
    }

    static void Match()
    {
        GameObject canvas = Ui("Canvas");
        // The start code finds this object by its name, Canvas, every frame, and a new instance
        // tells it a scene was loaded.
        canvas.tag = "Canvas";
        GameObject cam = new GameObject("Camera");
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<Zoom>();
        cam.AddComponent<ScreenShake>();
        // Walls at x = ±6 and y = ±3.5, tagged Wall; the start code bounces a player when its
        // centre passes 6 - 0.5 or 3.5 - 0.5 while moving outward, and names these objects in the
        // contact it sends.
        foreach (var (name, x, y) in new[] { ("Wall left", -6f, 0f), ("Wall right", 6f, 0f), ("Wall bottom", 0f, -3.5f), ("Wall top", 0f, 3.5f) })
            new GameObject(name) { tag = "Wall" }.transform.position = new Vector3(x, y, 0);

        MatchStarter starter = new GameObject("Match starter").AddComponent<MatchStarter>();
        starter.One_spawn = new GameObject("One spawn").transform;
        starter.One_spawn.position = new Vector3(-3, 0, 0);
        starter.Two_spawn = new GameObject("Two spawn").transform;
        starter.Two_spawn.position = new Vector3(3, 0, 0);
        // Rotated 180 degrees about z, so Two spawn's local +x points along world -x, towards One
        // spawn at x = -3.
        starter.Two_spawn.rotation = Quaternion.Euler(0, 0, 180);
        starter.One_hp = Bar("P1 health", canvas, 5);
        starter.Two_hp = Bar("P2 health", canvas, 5);
        starter.One_bouncehp = Bar("P1 bounce", canvas, 0);
        starter.Two_bouncehp = Bar("P2 bounce", canvas, 0);
        starter.One_winCount = Wins("P1", canvas);
        starter.Two_winCount = Wins("P2", canvas);
        Managers(starter.One_winCount);

        new GameObject("Round start").AddComponent<RoundStart>().startTime = 1;
        Text round = Label("Round", canvas, "Round ");
        round.gameObject.AddComponent<AudioSource>();
        TextPlusRound plus = round.gameObject.AddComponent<TextPlusRound>();
        plus.round1 = Clip("Round 1");
        plus.round2 = Clip("Round 2");
        plus.roundF = Clip("Final round");

        RoundEnd end = new GameObject("Round end").AddComponent<RoundEnd>();
        GameTimer timer = Ui("Timer", canvas).AddComponent<GameTimer>();
        timer.timerText = Label("Time", canvas);
        timer.oneHP = starter.One_hp;
        timer.twoHP = starter.Two_hp;
        timer.roundEnder = end;
        ActiveOnTime startTimer = new GameObject("Timer start").AddComponent<ActiveOnTime>();
        startTimer.toActivate = timer.gameObject;
        startTimer.time = 1;

        end.DOWN = Panel("DOWN", canvas, "Match");
        end.TIME = Panel("TIME", canvas, "Match");
        end.FINISH = Panel("FINISH", canvas, null);
        end.FINISH.AddComponent<AudioSource>();
        end.winDisplay = end.FINISH.AddComponent<WinnerDisplay>();
        // The start code stops once this Winner text differs from "WINNER: ".
        end.winDisplay.winText = Label("Winner", end.FINISH, "WINNER: ");
        end.winDisplay.winDisplay = Ui("Winner picture", end.FINISH).AddComponent<Image>();

        ComboManager combo = new GameObject("Combo").AddComponent<ComboManager>();
        combo.gameObject.AddComponent<AudioSource>();
        combo.oneObject = Ui("P1 combo", canvas);
        combo.oneMain = Label("P1 combo hits", combo.oneObject);
        combo.oneMain.color = new Color(1, 0, 0);
        combo.oneAdd = Label("P1 combo bounces left", combo.oneObject);
        combo.twoObject = Ui("P2 combo", canvas);
        combo.twoMain = Label("P2 combo hits", combo.twoObject);
        combo.twoMain.color = new Color(0, 0, 1);
        combo.twoAdd = Label("P2 combo bounces left", combo.twoObject);
        combo.comboEnd = comboEnd;

        Pause pause = new GameObject("Pause").AddComponent<Pause>();
        pause.start = "1_start";
        pause.timer_ = timer.gameObject;
        pause.pauseScreen_ = Ui("Paused", canvas);
        ButtonUnpause resume = Ui("Resume", pause.pauseScreen_).AddComponent<ButtonUnpause>();
        resume.gameObject.AddComponent<Image>();
        // The round end and the Resume button share this one Pause and its screen.
        resume.pause_ = pause;
        end.pause_ = pause;
        end.PauseScreen_ = pause.pauseScreen_;
    }
}
