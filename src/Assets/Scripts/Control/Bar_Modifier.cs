/*
 * UI bar whose RectTransform x scale tracks value_cur / value_norm and whose colour follows
 * quarter thresholds. After any decrease, a buffer delay must run out before the bar refills at
 * refill_value per second. Emptying it enters empty_refill, which uses a longer buffer, a faster
 * refill and refill_color until the bar is full again. Other scripts change it through AlterBar
 * and SetValues and read it through the getters.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bar_Modifier : MonoBehaviour {
    enum BarStatus
    {
        none = 0,
        full,
        still,
        refill,
        empty,
        empty_refill
    }

    public AudioClip a_recharge;

    /// <summary>
    /// Maximum value; the bar is full at this.
    /// </summary>
    public float value_norm;
    /// <summary>
    /// Amount refilled per second once the buffer has run out.
    /// </summary>
    public float refill_value;
    /// <summary>
    /// Seconds of delay after a decrease before refilling starts.
    /// </summary>
    public float refill_buffer;
    public Color refill_color;
    public Color nearfull_color;

    public Color topQ_color;
    public Color midQ_color;
    public Color lowQ_color;


    public float empty_refill_multiplier = 1;
    public float empty_buffer_multiplier = 1;

    public Text text_counter;

    float value_cur;
    float refill_buffer_cur = 0;
    Color full_color;
    Color text_oldColor;
    Vector3 starting_size;
    RectTransform my_transform;

    BarStatus my_status = BarStatus.full;

    // Use this for initialization
    void Start () {
        if(text_counter)
        {
            text_oldColor = text_counter.color;
        }

        my_transform = gameObject.GetComponent<RectTransform>();
        starting_size = my_transform.localScale;
        value_cur = value_norm;
        refill_buffer_cur = 0;
        full_color = gameObject.GetComponent<Image>().color;
    }
	
	// Update is called once per frame
	void Update () {
        UpdateStatus();

        // The buffer counts down every frame, and refilling happens only once it has run out.
        refill_buffer_cur -= Time.deltaTime;
        if (refill_buffer_cur <= 0)
        {
            if (isEmptyRefilling())
            {
                AlterBar(refill_value * empty_refill_multiplier * Time.deltaTime);
            }
            else
            {
                AlterBar(refill_value * Time.deltaTime);
            }

        }
    }

    void UpdateStatus()
    {
        // Full: the recharge clip plays once on arrival, and the buffer is held at refill_buffer.
        if (value_cur >= value_norm)
        {
            if (my_status != BarStatus.full)
            {
                if (GetComponent<AudioSource>())
                {
                    GetComponent<AudioSource>().clip = a_recharge;
                    GetComponent<AudioSource>().Play();
                }

            }

            my_status = BarStatus.full;
            refill_buffer_cur = refill_buffer;
            return;
        }

        // empty_refill persists until the bar is full, overriding the other states.
        if (isEmptyRefilling())
        {
            return;
        }

        my_status = BarStatus.none;

        if (refill_buffer_cur > 0 || refill_value <= 0)
        {
            my_status = BarStatus.still;
        }
        if (value_cur <= 0)
        {
            my_status = BarStatus.empty;
        }

        if (my_status == BarStatus.none)
        {
            my_status = BarStatus.refill;
        }
    }

    public void SetValues(float new_cur)
    {
        SetValues(value_norm, new_cur);
    }

    public void SetValues(float new_norm, float new_cur)
    {
        // Lets SetValues be called before Start has run.
        if (!my_transform)
        {
            Start();
        }
        value_norm = new_norm;
        value_cur = new_norm;
        my_status = BarStatus.still;

        // For norm 100 and new_cur 30, the bar starts full and AlterBar(-70) brings it to 30 and
        // restarts the buffer; a new_cur of 0 enters empty_refill.
        AlterBar(-(new_norm - new_cur));
    }

    public float GetCur()
    {
        return value_cur;
    }

    public float GetNorm()
    {
        return value_norm;
    }

    public bool isEmptyRefilling()
    {
        if (my_status == BarStatus.empty_refill)
            return true;
        return false;
    }

    public void AlterBar(float alteration)
    {
        value_cur += alteration;
        
        

        // Value is clamped to the range 0 to value_norm.
        if(value_cur > value_norm)
        {
            value_cur = value_norm;
        }
        else if(value_cur < 0)
        {
            value_cur = 0;
        }

        if (alteration < 0)
        {
            // Only a decrease that ends at exactly 0 enters empty_refill.
            if (value_cur == 0)
            {

                refill_buffer_cur = refill_buffer * empty_buffer_multiplier;
                my_status = BarStatus.empty_refill;
                
                gameObject.GetComponent<Image>().color = refill_color;

                if (text_counter)
                    text_counter.color = refill_color;
            }
            else
            {
                refill_buffer_cur = refill_buffer;
            }

        }

        if (text_counter)
            text_counter.text = ((int)(value_cur)).ToString();
        // For 60 of 100, barPercent is 0.6, width is 0.6 of the start, and the colour is
        // topQ_color.
        float barPercent = value_cur / value_norm;

        float newXSize = starting_size.x * barPercent;
        my_transform.localScale = new Vector3(newXSize, starting_size.y, starting_size.z);


        // At 0.75 or below the colour is low, mid or top quarter, except during empty_refill,
        // where refill_color stays.
        if (barPercent <= 0.75 && my_status != BarStatus.empty_refill)
        {
            if (barPercent <= 0.5)
            {
                if (barPercent <= 0.25)
                {
                    gameObject.GetComponent<Image>().color = lowQ_color;
                }
                else
                {
                    gameObject.GetComponent<Image>().color = midQ_color;
                }
            }
            else
            {
                gameObject.GetComponent<Image>().color = topQ_color;
            }
        }
        else if (barPercent == 1)
        {
            gameObject.GetComponent<Image>().color = full_color;
            if (text_counter)
                text_counter.color = text_oldColor;
        }
        else if (my_status != BarStatus.empty_refill)
            {
                gameObject.GetComponent<Image>().color = nearfull_color;
            }
        
    }

    public float getCurPercent()
    {
        return value_cur / value_norm;
    }
}
