/*
 * Tests of the menu scripts. Each test builds its scene through Setup.Load and drives input
 * through Host axes, buttons and timed steps. Touch sends the trigger messages that physics would
 * send. Cursor and Button build the smallest objects the menu components need, and Push runs a
 * full press and release followed by the contact in which the release is read. The tests cover
 * hovering and pushing a plain button, one push per release, stage buttons that fade to another
 * scene, and character select with two cursors up to the start of the match.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Builds the player's cursor as a tagged UI object with the image, sound, collider and body
    /// its component uses. Both A sprites are one Sprite that differs from the one on the image, so
    /// a hover shows as a change of sprite and the original can be checked after exit.
    /// </summary>
    static CustomCursor Cursor(int player)
    {
        GameObject go = Scenes.Ui("Cursor " + player);
        go.tag = "Cursor";
        go.AddComponent<Image>().sprite = new Sprite();
        go.AddComponent<AudioSource>();
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<Rigidbody2D>();
        CustomCursor cursor = go.AddComponent<CustomCursor>();
        cursor.player = player;
        cursor.moveSpeed = 0.01f;
        cursor.sprite_A = cursor.sprite2_A = new Sprite();
        return cursor;
    }

    /// <summary>
    /// Builds a button of type T with an image and a collider. The selected and unselected colours
    /// differ, so the image colour shows which state the button is in.
    /// </summary>
    static T Button<T>(string name) where T : Button, new()
    {
        GameObject go = Scenes.Ui(name);
        go.AddComponent<Image>();
        go.AddComponent<CircleCollider2D>();
        T button = go.AddComponent<T>();
        button.selectedColor = new Color(1, 1, 0);
        button.unselectedColor = new Color(0.5f, 0.5f, 0.5f);
        return button;
    }

    //Physics reports the contact to both sides
    static void Touch(Component a, Component b, string how)
    {
        a.gameObject.SendMessage("OnTrigger" + how + "2D", b.GetComponent<Collider2D>());
        b.gameObject.SendMessage("OnTrigger" + how + "2D", a.GetComponent<Collider2D>());
    }

    /// <summary>
    /// Press and release happen in separate frames, and the Stay contact is sent last, so the push
    /// is seen after the release has been read.
    /// </summary>
    static void Push(CustomCursor cursor, Button button)
    {
        // Input names are the player number followed by the action, as in 1_select.
        string select = cursor.player + "_select";
        Host.Button(select, true);
        Host.Step();
        Host.Button(select, false);
        Host.Step();
        Touch(cursor, button, "Stay");
    }

    [Fact]
    public void CursorMovesByItsAxesAndPushesTheButtonItTouches()
    {
        CustomCursor cursor = null;
        ButtonActive button = null;
        GameObject panel = null;
        Setup.Load(() =>
        {
            Scenes.Managers();
            cursor = Cursor(1);
            button = Button<ButtonActive>("Options");
            button.toSet = panel = new GameObject("Options panel");
            panel.SetActive(false);
        });
        // One step with the stick fully right. The axis is zeroed before any later step can move
        // the cursor again.
        Host.Axis("1_horizontal", 1);
        Host.Step();
        Host.Axis("1_horizontal", 0);
        Assert.Equal(new Vector2(0.2048f, 0), cursor.GetComponent<Rigidbody2D>().velocity);

        // Kept so the test can check that leaving the button restores the cursor's own sprite.
        Sprite own = cursor.GetComponent<Image>().sprite;
        Touch(cursor, button, "Enter");
        Touch(cursor, button, "Stay");
        // One 0.02 s step after an Enter and a Stay selects the button. The next step, with no
        // Stay sent in between, unselects it, so selection holds only while contacts keep
        // arriving.
        Host.Step(0.02f);
        Assert.Equal(button.selectedColor, button.GetComponent<Image>().color);
        Assert.Same(cursor.sprite_A, cursor.GetComponent<Image>().sprite);
        Host.Step(0.02f);
        Assert.Equal(button.unselectedColor, button.GetComponent<Image>().color);

        // While select is held the cursor shrinks to 0.8 of its scale but pushes nothing. The push
        // comes from the contact after the release.
        Host.Button("1_select", true);
        Host.Step();
        Assert.Equal(0.8f, cursor.transform.localScale.x, 4);
        Assert.False(panel.activeSelf);
        Host.Button("1_select", false);
        Host.Step();
        Touch(cursor, button, "Stay");
        Assert.True(panel.activeSelf);
        Touch(cursor, button, "Exit");
        Assert.Same(own, cursor.GetComponent<Image>().sprite);
    }

    //A button that counts its pushes, touched by the cursor in every physics step
    class Counted : Button
    {
        public CustomCursor cursor;
        public int pushes;

        /// <summary>
        /// Sends a Stay in every physics step, as a resting contact would, so a push can come from
        /// any of those steps.
        /// </summary>
        public override void FixedUpdate()
        {
            base.FixedUpdate();
            Touch(cursor, this, "Stay");
        }

        public override void Push(int player)
        {
            pushes++;
        }
    }

    [Fact]
    public void ReleaseOverAButtonPushesItOnceHoweverManyPhysicsStepsSeeIt()
    {
        Counted button = null;
        Setup.Load(() =>
        {
            Scenes.Managers();
            button = Button<Counted>("Counted");
            button.cursor = Cursor(1);
        });
        //A press, a release frame of the given length, then a frame with one physics step
        void Click(float releaseFrame)
        {
            Host.Button("1_select", true);
            Host.Step(0.02f);
            Host.Button("1_select", false);
            Host.Step(releaseFrame);
            Host.Step(0.02f);
        }
        //Two physics steps in the release frame, one in the next
        Click(0.04f);
        // The two steps of the release frame and the one of the next frame all see the contact,
        // yet the count rises by one.
        Assert.Equal(1, button.pushes);
        //No physics step in the release frame: the next frame's step pushes
        Click(0.01f);
        // The count is cumulative, so 2 means the second click also pushed exactly once.
        Assert.Equal(2, button.pushes);
    }

    [Fact]
    public void StageButtonShowsItsPictureWhileHoveredAndFadesToItsScene()
    {
        CustomCursor cursor = null;
        ButtonStage stage = null;
        Image picture = null;
        GameObject canvas = null;
        Setup.Load(() =>
        {
            Scenes.Managers();
            canvas = Setup.Canvas();
            cursor = Cursor(1);
            stage = Button<ButtonStage>("Stage button");
            stage.newScene = "Stage";
            stage.toDisplay = new Sprite();
            stage.toSet = picture = Setup.Make<Image>("Stage picture");
            picture.enabled = false;
        });
        // Registers the scene the button fades to, with its own managers and canvas.
        Host.Scene("Stage", () => { Scenes.Managers(); Setup.Canvas(); });
        Host.Step();
        // Hovering shows toDisplay on the picture, and leaving hides it again.
        Touch(cursor, stage, "Enter");
        Assert.True(picture.enabled);
        Assert.Same(stage.toDisplay, picture.sprite);
        Touch(cursor, stage, "Exit");
        Assert.False(picture.enabled);

        Touch(cursor, stage, "Enter");
        Push(cursor, stage);
        // The fade is created under the first scene's canvas and carries the scene name. After 0.6
        // s Stage is active and a fade-in sits under that scene's Canvas.
        GameObject fade = GameObject.Find("Fade out(Clone)");
        Assert.Equal("Stage", fade.GetComponent<SceneOnTime>().nextScene);
        Assert.Same(canvas.transform, fade.transform.parent);
        Host.Run(0.6f);
        Assert.Equal("Stage", SceneManager.GetActiveScene().name);
        Assert.Same(GameObject.Find("Canvas").transform, GameObject.Find("Fade in(Clone)").transform.parent);
    }

    [Fact]
    public void CharacterSelectHoversSelectsClearsAndStartsTheMatch()
    {
        CustomCursor one = null, two = null;
        ButtonCharSelect ace = null, duke = null;
        CharDisplayer shown = null;
        Setup.Load(() =>
        {
            Scenes.Managers();
            Setup.Canvas();
            one = Cursor(1);
            two = Cursor(2);
            shown = Setup.Make<CharDisplayer>("Displayer");
            shown.gameObject.AddComponent<AudioSource>();
            shown.One_display = Setup.Make<Image>();
            shown.Two_display = Setup.Make<Image>();
            shown.One_text = Setup.Make<Text>();
            shown.Two_text = Setup.Make<Text>();
            shown.pushStart = new GameObject("Push start");
            shown.pushStart.AddComponent<AudioSource>();
            PushStart start = shown.pushStart.AddComponent<PushStart>();
            start.start = "1_start";
            start.displayer = shown;
            start.newScene = "Match";
            ace = Button<ButtonCharSelect>("Ace");
            ace.character = Scenes.Ace;
            duke = Button<ButtonCharSelect>("Duke");
            duke.character = Scenes.Duke;
            ace.displayer = duke.displayer = shown;
        });
        Host.Step();
        // Hovering previews Ace at half alpha with its info text. Pushing sets alpha 1, clears the
        // text, plays the character's clip and disables the cursor's collider.
        Touch(one, ace, "Enter");
        Assert.Equal(0.5f, shown.One_display.color.a);
        Assert.Equal(Scenes.Ace.GetComponent<DisplaySprite>().displayInfo, shown.One_text.text);
        Push(one, ace);
        Assert.Equal(1f, shown.One_display.color.a);
        Assert.Equal("", shown.One_text.text);
        Assert.Equal("Ace", shown.GetComponent<AudioSource>().clip.name);
        Assert.False(one.GetComponent<CircleCollider2D>().enabled);
        // With only one player chosen, push start stays hidden. It shows once both players have
        // pushed.
        Host.Step();
        Assert.False(shown.pushStart.activeSelf);

        Touch(two, duke, "Enter");
        Push(two, duke);
        Host.Step();
        Assert.True(shown.pushStart.activeSelf);
        // Player two's release clears its choice: the display goes transparent, push start hides
        // and the cursor's collider is enabled again.
        Host.Button("2_release", true);
        Host.Step();
        Host.Button("2_release", false);
        Assert.Equal(0f, shown.Two_display.color.a);
        Assert.False(shown.pushStart.activeSelf);
        Assert.True(two.GetComponent<CircleCollider2D>().enabled);

        // After Duke is picked again, player one's start records both characters in GameSettings
        // within 0.1 s. After 0.6 s more, the match has spawned both players in number order.
        Push(two, duke);
        Host.Step();
        Host.Button("1_start", true);
        Host.Run(0.1f);
        Assert.Same(Scenes.Ace, GameSettings.One_player);
        Assert.Same(Scenes.Duke, GameSettings.Two_player);
        Host.Run(0.6f);
        Assert.Equal(new[] { "Ace(Clone)", "Duke(Clone)" }, Scenes.Players().Select(p => p.name));
    }
}
