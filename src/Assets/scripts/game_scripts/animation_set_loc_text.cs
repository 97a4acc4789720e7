/*
 * Shows localized subtitle text from animation events and plays the matching voice. The text
 * clears once the voice length plus auto_text_timing has passed. set_autotext starts a numbered
 * run: with key "a" and set_max(3), it shows a1, then a2 and a3, each after the one before clears.
 */
using UnityEngine;
using UnityEngine.UI;

public class animation_set_loc_text : MonoBehaviour 
{

    public Text text;
    public float auto_text_timing;
    private float time_to_clear;
    private bool auto_text;
    private int max_auto_text;

    private int i_auto = 1;
    private string auto_text_str;

    private void Start()
    {
    }

    private void set_autotext(string _str)
    {
        auto_text = true;
        auto_text_str = _str;
        set_text(_str + 1);
    }

    private void set_max(int _max)
    {
        max_auto_text = _max;
    }

    private void set_text(string _str)
    {
        text.text = root.get_localized_text(_str);
        // The countdown starts from the clip length that play_voice returns, so a length of 0
        // leaves only auto_text_timing.
        time_to_clear = music_manager.play_voice(_str, transform.position) + auto_text_timing;
    }

    private void clear_text()
    {
        text.text = string.Empty;
    }

    private void Update()
    {
        if (time_to_clear > 0)
        {
            time_to_clear -= Time.deltaTime;
            if (time_to_clear <= 0)
            {
                clear_text();
                if (auto_text && i_auto < max_auto_text)
                {
                    i_auto++;
                    set_text(auto_text_str + i_auto);
                }
                else
                {
                    // Resets the run so the next set_autotext starts again at 1.
                    i_auto = 1;
                    auto_text = false;
                }
            }
        }
    }
}
