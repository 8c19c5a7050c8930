/*
 * Per-player physics cursor for menus. Axis input is applied as force to a Rigidbody2D. Pressing
 * select shrinks the cursor, and releasing it pushes the Button the cursor overlaps. Hover sprites
 * and sounds come from trigger enter, stay and exit with Button objects. Freeze disables the
 * collider and shows the frozen sprite; holding the release button unfreezes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomCursor : MonoBehaviour
{
    AudioSource a_source;


    float functioningWidth = 1024;
    float functioningHeight = 768;

    public int player = 1;
    public float moveSpeed = 10;
    public float frozenAlpha = 0.5f;
    public float downScale = 0.8f;

    public Sprite sprite_A;
    public Sprite sprite_B;

    public Sprite sprite2_A;
    public Sprite sprite2_B;

    /// <summary>
    /// Sprite set in the editor, shown when not over a Button.
    /// </summary>
    private Sprite sprite_N;

    float moveSpeedCur;


    Image myImage;
    Color startColor;
    Vector2 startScale;
    float startColRad;
    bool toPush = false;
    bool pushed = false;

    bool frozen;

    string horizontal;
    string vertical;
    string select;
    string release;


    // Use this for initialization
    void Start ()
    {
        a_source = GetComponent<AudioSource>();

        myImage = GetComponent<Image>();
        sprite_N = myImage.sprite;
        startColor = myImage.color;
        startScale = transform.localScale;
        startColRad = GetComponent<CircleCollider2D>().radius;

        horizontal = player + "_horizontal";
        vertical = player + "_vertical";
        select = player + "_select";
        release = player + "_release";

        // Scaling by screen width keeps the time to cross the screen similar across resolutions.
        moveSpeed *= Screen.width;
        moveSpeedCur = moveSpeed;

        // Players other than 1 use the second pair of hover and frozen sprites.
        if (player != 1)
        {
            sprite_A = sprite2_A;
            sprite_B = sprite2_B;
        }
    }

    public void Freeze(bool toFreeze)
    {
        // Repeated requests for the current state are ignored.
        if (frozen == toFreeze)
        {
            return;
        }

        if (toFreeze)
        {
            // Undoes the pressed-in look in case select was held.
            myImage.sprite = sprite_B;
            transform.localScale = startScale;
            GetComponent<CircleCollider2D>().radius = startColRad;
        }

        frozen = toFreeze;
        pushed = false;

        // A frozen cursor's collider is off, so it triggers no Buttons.
        GetComponent<CircleCollider2D>().enabled = !toFreeze;
    }

    // Update is called once per frame
    void Update ()
    {
        moveSpeedCur = moveSpeed;
        toPush = false;

        if (!frozen)
        {

            if (Input.GetButtonDown(select))
            {
                pushed = false;
                transform.localScale = startScale * downScale;
                // The radius grows as the image shrinks, so the collider's world size stays the
                // same: startColRad / downScale at scale startScale × downScale.
                GetComponent<CircleCollider2D>().radius = startColRad / downScale;
            }
            else if (Input.GetButtonUp(select))
            {
                // The release is stored for the trigger callback.
                toPush = true;
                transform.localScale = startScale;
                GetComponent<CircleCollider2D>().radius = startColRad;
            }

        }

        if (Input.GetButton(release))
        {
            // The sound plays only when the cursor really was frozen.
            if (!a_source.isPlaying && frozen)
            {
                a_source.clip = SoundTable.GetClip("ButtonBad");
                a_source.Play();
            }
            Freeze(false);
        }

        if (frozen)
        {
            myImage.sprite = sprite_B;
            return;
        }

        Vector2 force = new Vector2(Input.GetAxis(horizontal), Input.GetAxis(vertical));
        // Movement is physics-driven, so speed depends on the Rigidbody2D's mass and drag.
        GetComponent<Rigidbody2D>().AddForce(force * moveSpeedCur);
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.GetComponent<Button>())
        {
            if(myImage.sprite != sprite_A)
            {
                if(a_source.isPlaying == false)
                {
                    a_source.clip = SoundTable.GetClip("ButtonHover");
                    a_source.Play();
                }

                myImage.sprite = sprite_A;
            }
            

            // pushed allows one Push per press, until the next press or a change of freeze state.
            if ((Input.GetButtonUp(select) || toPush) && !pushed)
            {
                if(a_source.isPlaying == false)
                {
                    a_source.clip = SoundTable.GetClip("ButtonGood");
                    a_source.Play();
                }

                other.GetComponent<Button>().Push(player);
                pushed = true;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<Button>())
        {
            if (a_source.isPlaying == false)
            {
                a_source.clip = SoundTable.GetClip("ButtonHover");
                a_source.Play();
            }
            myImage.sprite = sprite_A;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.GetComponent<Button>())
        {
            myImage.sprite = sprite_N;
        }
    }

}
