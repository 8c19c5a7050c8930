/*
 * Shows each player's combo counter from static values that gameplay code sets through the setter
 * functions; -1 means no active combo and hides that player's panel. When a main counter drops to
 * -1 from above 1 while the other side has no combo, the setter queues a combo-end banner. The
 * next Update clones it under the Canvas, colored like that side's text, with a sound picked by
 * combo size.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboManager : MonoBehaviour
{
    public GameObject oneObject;
    public Text oneMain;
    public Text oneAdd;

    public GameObject twoObject;
    public Text twoMain;
    public Text twoAdd;

    public GameObject comboEnd;
    GameObject createdCombo;


    public static void set_valOneMain(float toSet)
    {
        // Queues the banner only if the combo was above 1 and player two has none running; a reset
        // from 1 or 0 shows nothing.
        if (toSet == -1 && valOneMain > 1 && valTwoMain == -1)
        {
            toComboEnd = 1;
            comboEndval = valOneMain;
        }
        valOneMain = toSet;
    }

    public static void set_valOneAdd(float toSet)
    {
        valOneAdd = toSet;
    }

    public static void set_valTwoMain(float toSet)
    {
        if (toSet == -1 && valTwoMain > 1 && valOneMain == -1)
        {
            toComboEnd = 2;
            comboEndval = valTwoMain;
        }
        valTwoMain = toSet;
    }

    public static void set_valTwoAdd(float toSet)
    {
        valTwoAdd = toSet;
    }

    public static float get_valOneMain()
    {
        return valOneMain;
    }

    public static float get_valOneAdd()
    {
        return valOneAdd;
    }

    public static float get_valTwoMain()
    {
        return valTwoMain;
    }

    public static float get_valTwoAdd()
    {
        return valTwoAdd;
    }

    // Use this for initialization
    void Awake()
    {
        // Statics outlive scenes, so each new manager resets them to the no-combo state.
        valOneMain = -1;
        valOneAdd = -1;
        valTwoMain = -1;
        valTwoAdd = -1;

        toComboEnd = 0;
        comboEndval = 0;
    }

    static float valOneMain = -1;
    static float valOneAdd = -1;
    static float valTwoMain = -1;
    static float valTwoAdd = -1;

    static int toComboEnd;
    static float comboEndval;

    // Update is called once per frame
    void Update()
    {
        if (toComboEnd != 0)
        {
            Color c;
            if (toComboEnd == 1)
            {
                c = oneMain.color;
            }
            else
            {
                c = twoMain.color;
            }
            // Recolors and relabels the comboEnd template itself before cloning. txts[0] must be
            // the count text, and the shown number is comboEndval minus one, e.g. a stored 6
            // displays 5.
            var txts = comboEnd.GetComponentsInChildren<Text>();
            for (int i = 0; i < txts.Length; i++)
            {
                txts[i].color = c;
            }
            txts[0].text = (comboEndval - 1).ToString();
            // Removes the previous banner, so at most one created banner exists at a time.
            Destroy(createdCombo);
            createdCombo = Instantiate(comboEnd);
            createdCombo.GetComponent<RectTransform>().SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);
            // Zero offsets stretch the clone to its anchors within the Canvas, and scale is reset
            // after reparenting.
            createdCombo.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            createdCombo.GetComponent<RectTransform>().offsetMin = Vector2.zero;
            createdCombo.GetComponent<RectTransform>().localScale = new Vector2(1, 1);

            toComboEnd = 0;

            // Tiers by displayed count: below 5 plays Combo_a, 5-9 Combo_b, 10-14 Combo_c, 15-19
            // Combo_d, and 20 or more Combo_e.
            if (comboEndval - 1 < 5)
            {
                GetComponent<AudioSource>().clip = SoundTable.GetClip("Combo_a");
            }
            else if (comboEndval - 1 < 10)
            {
                GetComponent<AudioSource>().clip = SoundTable.GetClip("Combo_b");
            }
            else if (comboEndval - 1 < 15)
            {
                GetComponent<AudioSource>().clip = SoundTable.GetClip("Combo_c");
            }
            else if (comboEndval - 1 < 20)
            {
                GetComponent<AudioSource>().clip = SoundTable.GetClip("Combo_d");
            }
            else
            {
                GetComponent<AudioSource>().clip = SoundTable.GetClip("Combo_e");
            }

            GetComponent<AudioSource>().Play();
        }

        if (valOneMain >= 0)
        {
            oneObject.SetActive(true);
            oneMain.text = valOneMain.ToString();
            oneAdd.text = valOneAdd.ToString();
        }
        else
        {
            oneObject.SetActive(false);
        }

        if (valTwoMain >= 0)
        {
            twoObject.SetActive(true);
            twoMain.text = valTwoMain.ToString();
            twoAdd.text = valTwoAdd.ToString();
        }
        else
        {
            twoObject.SetActive(false);
        }

    }
}
