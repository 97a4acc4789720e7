/*
 * Cycles the text language or the voice language forward or back, then saves the gameplay prefs.
 */
using UnityEngine;

public class btn_change_language : MonoBehaviour
{
    public bool change_voice;
    public bool next_language;

    private localize_text[] array_active_texts;

    void OnMouseUpAsButton()
    {
        if (change_voice)
        {
            root.voice_selected = select_language(root.voice_selected, constNames.voice_folders.Length);
            // The voice buffer matches clips by name only, so it is cleared to keep clips of the
            // old voice language from being replayed.
            music_manager.clean_voice_buffer();
        }
        else
        {
            root.language_selected = select_language(root.language_selected, constNames.lang_max);
            array_active_texts = GameObject.FindObjectsOfType<localize_text>();
            if (array_active_texts.Length > 0)
            {
                foreach (localize_text t in array_active_texts)
                {
                    // Start is run again on every localize_text found, so each one reruns with the
                    // new language selected.
                    t.Start();
                }
            }
        }
        root.save_gameplay_pref();
    }

    /// <summary>
    /// Steps _n by one with wrap-around in 0.._max-1; e.g. with _max 3, 2 forward gives 0 and 0
    /// back gives 2.
    /// </summary>
    int select_language(int _n, int _max)
    {
        if (next_language)
        {
            _n++;
            if (_n >= _max)
            {
                _n = 0;
            }
        }
        else
        {
            _n--;
            if (_n < 0)
            {
                _n = _max - 1;
            }
        }

        return _n;
    }
}
