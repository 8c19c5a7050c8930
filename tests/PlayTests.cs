/*
 * Tests of the match scripts. Most start from Setup.Match, which loads the Match scene with Ace,
 * or a character the test builds, as player one and Duke as player two, then run 1.1 s before
 * giving input. Input goes through Host axes and buttons. Contacts are sent as messages:
 * Setup.Wall for a wall, and Collision2D or trigger messages for players and hitboxes. The tests
 * check movement, aim, charged and mirrored attacks, launches with wall bounces and their bounce
 * health, rebounds, slowed time and camera zoom, the bar's colours and refill, and combo end
 * popups.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// The direction the transform faces is its rotation applied to the x axis, so a facing of
    /// (0,1) means turned straight up.
    /// </summary>
    static Vector2 Facing(Transform t)
    {
        return t.rotation * Vector2.right;
    }

    [Fact]
    public void StickPushesSlowerWhileAttackingAndHarderWhileLaunched()
    {
        GameObject[] p = Setup.Match();
        Host.Run(1.1f);
        Rigidbody2D body = p[0].GetComponent<Rigidbody2D>();
        // Clears the vertical speed and steps once, so the returned speed is what a single step of
        // the stick adds.
        float Push()
        {
            body.velocity = new Vector2(body.velocity.x, 0);
            Host.Step();
            return body.velocity.y;
        }
        Host.Axis("1_vertical", 1);
        // The stick adds 0.2 per step when free and 0.02 while attacking, a tenth as much.
        Assert.Equal(0.2f, Push(), 4);
        Host.Button("1_attack", true);
        Host.Step();
        Assert.Equal(0.02f, Push(), 4);
        Host.Button("1_attack", false);

        //Launched, with 10% of bounce health gone over one bounce
        p[0].GetComponent<Launchable>().Launch(Vector2.right, 3);
        Host.Run(0.5f);
        Setup.Wall(p[0]);
        Host.Run(0.3f);
        // Launched, the same push gives 0.24, which is 1.2 times the free value.
        Assert.Equal(0.24f, Push(), 4);
    }

    [Fact]
    public void AimTurnsTowardsTheOpponentOrFollowsTheRightStick()
    {
        GameObject[] p = Setup.Match();
        Host.Run(1.1f);
        // Player two is placed 3 units straight above player one, so turning towards it gives a
        // facing of (0,1).
        p[1].transform.position = p[0].transform.position + new Vector3(0, 3, 0);
        Host.Axis("1_vertical", 0.5f);
        Host.Run(0.2f);
        Assert.Equal(1f, Facing(p[0].transform).y, 3);
        // The right stick held left takes over the aim, faces (-1,0) and sets freeAim.
        Host.Axis("1_trackMovH", -1);
        Host.Run(0.3f);
        Assert.Equal(-1f, Facing(p[0].transform).x, 3);
        Assert.True(p[0].GetComponent<PlayerStates>().freeAim);
    }

    [Fact]
    public void ChargedAttackMakesAStrongerHitboxThatLaunchesOnlyTheOtherTeam()
    {
        GameObject[] p = Setup.Match();
        Host.Run(1.1f);
        // Held for 0.6 s, the attack plays Charge and halves the player's width. Once released, it
        // spawns one hitbox with 5 bounces and scale 1.5 at x = -2, and the player returns to full
        // size.
        Host.Button("1_attack", true);
        Host.Run(0.6f);
        Assert.Equal("Charge", p[0].GetComponent<AudioSource>().clip.name);
        Assert.Equal(0.5f, p[0].transform.localScale.x);
        Host.Button("1_attack", false);
        Host.Run(0.1f);
        HitBox hit = Assert.Single(Object.FindObjectsOfType<HitBox>());
        Assert.Equal(5, hit.bounces);
        Assert.Equal(1.5f, hit.transform.localScale.x);
        Assert.Equal(-2f, hit.transform.position.x, 3);
        Assert.Equal(1f, p[0].transform.localScale.x);

        // The hitbox touching its own player launches nothing. Touching player two launches it
        // with 6 bounces and plays AttackEnd.
        hit.gameObject.SendMessage("OnTriggerEnter2D", p[0].GetComponent<Collider2D>());
        Assert.False(p[0].GetComponent<Launchable>().Launched());
        hit.gameObject.SendMessage("OnTriggerEnter2D", p[1].GetComponent<Collider2D>());
        Assert.Equal(6, p[1].GetComponent<Launchable>().GetCurBounces());
        Assert.Equal("AttackEnd", p[0].GetComponent<AudioSource>().clip.name);
        // The player is still attacking 0.3 s after the hit and has stopped by 0.9 s. By then the
        // hitbox is destroyed, and a destroyed Unity object compares false.
        Host.Run(0.3f);
        Assert.True(p[0].GetComponent<PlayerStates>().attacking);
        Host.Run(0.6f);
        Assert.False(p[0].GetComponent<PlayerStates>().attacking);
        Assert.False(hit);
    }

    [Fact]
    public void TriggerAxisAttacksWithTheMirroredHitboxes()
    {
        // Player one gets a mirrored attack read from the _opRight axis. Its first hitbox is
        // replaced with known values to check against.
        GameObject[] p = Setup.Match(() =>
        {
            GameObject mirrored = Scenes.Character("Mirrored");
            mirrored.AddComponent<AttackMirrorMelee>().inputNoID = "_opRight";
            List<HitBoxMaker> boxes = mirrored.GetComponent<AttackMelee>().hitboxes;
            boxes[0] = new HitBoxMaker { startup = 0.1f, spawnPoint = new Vector3(1, 0.5f, 0), rotation = 30, scale = 1, activeTime = 0.15f, bounces = 3, chargeBonus = 2 };
            return mirrored;
        });
        Host.Run(1.1f);
        // Without joysticks, pulling the axis spawns no hitbox.
        Host.Axis("1_opRight", -1);
        Host.Step();
        Host.Axis("1_opRight", 0);
        Host.Run(0.2f);
        Assert.Empty(Object.FindObjectsOfType<HitBox>());

        // Once a joystick named Pad is reported, the same input spawns the hitbox with 3 bounces,
        // mirrored below. The spawn y of 0.5 becomes -0.5, and a rotation of 30 facing y = sin 30°
        // = 0.5 becomes -0.5.
        Host.Joysticks("Pad");
        Host.Axis("1_opRight", -1);
        Host.Step();
        Host.Axis("1_opRight", 0);
        Host.Run(0.2f);
        HitBox hit = Assert.Single(Object.FindObjectsOfType<HitBox>());
        Assert.Equal(3, hit.bounces);
        Assert.Equal(-0.5f, hit.transform.position.y, 3);
        Assert.Equal(-0.5f, Facing(hit.transform).y, 3);
    }

    [Fact]
    public void LaunchHurtsThenEachWallDrainsBounceHealthUntilTheComboEnds()
    {
        GameObject[] p = Setup.Match();
        Host.Run(1.1f);
        Launchable launched = p[1].GetComponent<Launchable>();
        // The launch shows 60 health for player two at once and plays Launch. After 0.5 s, player
        // one's combo shows 0 hits and 5 bounces left.
        launched.Launch(Vector2.right, 5);
        Assert.Equal("60", Setup.Text("P2 health"));
        Assert.Equal("Launch", p[1].GetComponent<AudioSource>().clip.name);
        Host.Run(0.5f);
        Assert.Equal("0", Setup.Text("P1 combo hits"));
        Assert.Equal("5", Setup.Text("P1 combo bounces left"));

        // Six walls, 0.3 s apart. Bounce health drops by 10 at each of the first three walls and
        // by 5 at the next two, then stays at 60. The first five walls freeze and stop player two.
        // The sixth, after 50 damage, does neither.
        List<string> bounce = new List<string>();
        for (int i = 0; i < 6; i++)
        {
            if (i == 5)
                p[1].GetComponent<HealthManager>().Hurt(50);
            Setup.Wall(p[1]);
            bounce.Add(Setup.Text("P2 bounce"));
            Host.Step();
            Assert.Equal(i < 5, p[1].GetComponent<PlayerStates>().frozen);
            Assert.Equal(i < 5, p[1].GetComponent<Rigidbody2D>().velocity == Vector2.zero);
            Host.Run(0.3f);
        }
        // The combo has ended: player two is no longer launched, the popup shows 5 and plays
        // Combo_b, and player one's combo display is gone.
        Assert.Equal(new[] { "90", "80", "70", "65", "60", "60" }, bounce);
        Assert.Equal("WallSoft", p[1].GetComponent<AudioSource>().clip.name);
        Assert.False(launched.Launched());
        Assert.Equal("60", Setup.Text("P2 health"));
        Assert.Equal("5", GameObject.Find("Combo end(Clone)").GetComponentsInChildren<Text>()[0].text);
        Assert.Equal("Combo_b", Setup.Find<AudioSource>("Combo").clip.name);
        Assert.False(GameObject.Find("P1 combo"));
    }

    [Fact]
    public void ZoomAndCloseZoomSlowTimeUntilRealTimePassesAndWallsShake()
    {
        GameObject[] p = Setup.Match();
        Host.Run(1.1f);
        Camera cam = Setup.Find<Camera>("Camera");
        // A launch sets timeScale to 0 and zooms the camera to size 3. Two 0.1 s steps widen it by
        // 0.3 per second, giving 3 + 0.3 × 0.2. Within 0.15 s more, time runs at 1 and the size is
        // 5.
        p[1].GetComponent<Launchable>().Launch(Vector2.right, 5);
        Host.Step();
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(3f, cam.orthographicSize);
        Host.Step(0.1f);
        Host.Step(0.1f);
        Assert.Equal(3 + 0.3f * 0.2f, cam.orthographicSize, 4);
        Host.Run(0.15f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(5f, cam.orthographicSize);

        // A wall hit moves the camera 10/60 from the origin in x and y. Within 0.25 s it is back
        // at (0,0,-10).
        Setup.Wall(p[1]);
        Host.Step();
        Vector2 shake = cam.transform.position;
        Assert.Equal(10f / 60, shake.magnitude, 3);
        Host.Run(0.25f);
        Assert.Equal(new Vector3(0, 0, -10), cam.transform.position);

        // Player one entering the close zoom trigger on player two slows time to 0.4, and time is
        // back to 1 within 0.35 s.
        GameObject close = p[1].GetComponentsInChildren<CloseZoom>()[0].gameObject;
        close.SendMessage("OnTriggerEnter2D", p[0].GetComponent<Collider2D>());
        Assert.Equal(0.4f, Time.timeScale);
        Host.Run(0.35f);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LaunchedPlayerReboundsOntoTheOtherUnlessOnItsLastBounce()
    {
        GameObject[] p = Setup.Match();
        Host.Run(1.1f);
        Launchable one = p[0].GetComponent<Launchable>(), two = p[1].GetComponent<Launchable>();
        // Contacts whose other body is player one or player two.
        Collision2D hitOne = new Collision2D { gameObject = p[0] }, hitTwo = new Collision2D { gameObject = p[1] };
        two.Launch(new Vector2(-1, 0), 3);
        Host.Run(0.5f);
        // A touch during the launch but before any wall passes nothing on. After one wall, the
        // same touch launches player one with 3 bounces, ends player two's launch and plays
        // Rebound.
        p[1].SendMessage("OnCollisionEnter2D", hitOne);
        Assert.False(one.Launched());
        Setup.Wall(p[1]);
        Host.Run(0.3f);
        p[1].SendMessage("OnCollisionEnter2D", hitOne);
        Assert.Equal(3, one.GetCurBounces());
        Assert.False(two.Launched());
        Assert.Equal("Rebound", p[1].GetComponent<AudioSource>().clip.name);

        // After two walls player one is on its last bounce, so touching player two keeps it
        // launched and launches nothing.
        Host.Run(0.5f);
        for (int i = 0; i < 2; i++)
        {
            Setup.Wall(p[0]);
            Host.Run(0.3f);
        }
        p[0].SendMessage("OnCollisionEnter2D", hitTwo);
        Assert.True(one.Launched());
        Assert.False(two.Launched());
    }

    [Fact]
    public void WallDamageDropsToHalfPastTheCap()
    {
        GameObject[] p = Setup.Match(() =>
        {
            GameObject capped = Scenes.Character("Capped");
            // Player one's damage cap is set to 0.25 for this test.
            capped.GetComponent<WallBounce>().damageCapPer = 0.25f;
            return capped;
        });
        Host.Step();
        WallBounce wall = p[0].GetComponent<WallBounce>();
        // Below the cap, (2,0) gives 20 and (4,1) gives 30. After three walls bounce health reads
        // 75, a quarter gone, and (2,1) gives 10.
        Assert.Equal(20, wall.calculateTotalDamage(2, 0));
        Assert.Equal(30, wall.calculateTotalDamage(4, 1));
        p[0].GetComponent<Launchable>().Launch(Vector2.right, 5);
        Host.Run(0.5f);
        for (int i = 0; i < 3; i++)
        {
            Setup.Wall(p[0]);
            Host.Run(0.3f);
        }
        Assert.Equal("75", Setup.Text("P1 bounce"));
        Assert.Equal(10, wall.calculateTotalDamage(2, 1));
    }

    [Fact]
    public void BarColoursByQuarterAndRefillsAfterItsBuffer()
    {
        Bar_Modifier bar = null;
        Text count = null;
        Setup.Load(() =>
        {
            Scenes.Managers();
            GameObject go = Scenes.Ui("Bar");
            go.AddComponent<Image>().color = new Color(0, 1, 0);
            go.AddComponent<AudioSource>();
            bar = go.AddComponent<Bar_Modifier>();
            // A bar of 100 that refills 10 after a 1 s buffer, with both empty multipliers at 2.
            bar.value_norm = 100;
            bar.refill_value = 10;
            bar.refill_buffer = 1;
            bar.empty_buffer_multiplier = bar.empty_refill_multiplier = 2;
            bar.refill_color = new Color(0.5f, 0.5f, 0.5f);
            bar.nearfull_color = new Color(0.5f, 1, 0);
            bar.topQ_color = new Color(1, 1, 0);
            bar.midQ_color = new Color(1, 0.5f, 0);
            bar.lowQ_color = new Color(1, 0, 0);
            bar.a_recharge = Scenes.Clip("Recharge");
            bar.text_counter = count = Setup.Make<Text>("Count");
        });
        Host.Step();
        Image image = bar.GetComponent<Image>();
        Color Alter(float by)
        {
            bar.AlterBar(by);
            return image.color;
        }
        // Four drops from 100 give 90 (near full), 70 (top quarter), 40 (middle) and 20 (low). The
        // count then shows 20 and the width scale is 0.2.
        Assert.Equal(new[] { bar.nearfull_color, bar.topQ_color, bar.midQ_color, bar.lowQ_color }, new[] { -10f, -20, -30, -20 }.Select(Alter));
        Assert.Equal("20", count.text);
        Assert.Equal(0.2f, bar.transform.localScale.x, 4);
        // Nothing refills within the 1 s buffer. By 1.5 s the bar reads between 23 and 27.
        Host.Run(0.9f);
        Assert.Equal(20, bar.GetCur());
        Host.Run(0.6f);
        Assert.InRange(bar.GetCur(), 23, 27);

        // Emptying the bar shows the refill colour on both bar and count. It still reads 0 after
        // 1.9 s, and half a second later it is between 6 and 10, still in the refill colour.
        Assert.Equal(bar.refill_color, Alter(-100));
        Assert.Equal(bar.refill_color, count.color);
        Host.Run(1.9f);
        Assert.Equal(0, bar.GetCur());
        Host.Run(0.5f);
        Assert.InRange(bar.GetCur(), 6, 10);
        Assert.Equal(bar.refill_color, image.color);
        // Refilled to 100, the bar returns to its starting green with white count text and plays
        // Recharge.
        Host.Run(5);
        Assert.Equal("100", count.text);
        Assert.Equal(new Color(0, 1, 0), image.color);
        Assert.Equal(new Color(1, 1, 1), count.color);
        Assert.Equal("Recharge", bar.GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void ComboEndPopupShowsTheHitsAndItsSoundRisesEveryFiveHits()
    {
        Setup.Match();
        ComboManager combo = Setup.Find<ComboManager>("Combo");
        AudioSource audio = combo.GetComponent<AudioSource>();
        // Ends a combo for the team by setting its value to hits + 1 and then -1, then steps once.
        // Returns the clip played, or null if none.
        string End(int team, int hits)
        {
            audio.clip = null;
            if (team == 1)
            {
                ComboManager.set_valOneMain(hits + 1);
                ComboManager.set_valOneMain(-1);
            }
            else
            {
                ComboManager.set_valTwoMain(hits + 1);
                ComboManager.set_valTwoMain(-1);
            }
            Host.Step();
            return audio.clip?.name;
        }
        // 4 hits plays Combo_a and 5 plays Combo_b, with each further 5 hits playing the next clip
        // up to Combo_e at 20. 0 hits plays nothing.
        Assert.Equal(new[] { "Combo_a", "Combo_b", "Combo_c", "Combo_d", "Combo_e" }, new[] { 4, 5, 10, 15, 20 }.Select(h => End(1, h)));
        Assert.Null(End(1, 0));
        // Team two's popup shows 3 in twoMain's colour.
        Assert.Equal("Combo_a", End(2, 3));
        Text shown = Assert.Single(Object.FindObjectsOfType<Text>(), t => t.gameObject.name == "Combo count");
        Assert.Equal("3", shown.text);
        Assert.Equal(combo.twoMain.color, shown.color);
    }
}
