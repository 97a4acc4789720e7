/*
 * Runs spoken conversations and hands out floating_text labels for speakers. set_conversation
 * copies a list of Talk_item lines, blocks input and starts the first line. Starting a line makes
 * its actor talk, plays its voice and sets a countdown. Update counts down and calls next_item,
 * which drops the head line and starts the next, or closes the conversation after the last line.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class floating_text_manager : MonoBehaviour 
{
    public floating_text txt_player;
    public floating_text txt_mouse;
    public floating_text[] txt_extra;

    public bool talking = false;

    /// <summary>
    /// Lines still to play; index 0 is the one being spoken.
    /// </summary>
    List<Talk_item> conversation = new List<Talk_item>();
    bool localize_text = true;
    /// <summary>
    /// When true, the head line's voice clip is loaded in a coroutine before the line starts.
    /// </summary>
    bool load_voice_async = true;
    /// <summary>
    /// True while that load runs. Update and skip_to_next_item wait on it, so a line can't be moved
    /// past before it has begun.
    /// </summary>
    bool loading_sound = false;

    /// <summary>
    /// Round-robin index into txt_extra.
    /// </summary>
    private int text_indx_given = 0;
    private float next_talk_item_time = 0;

    void Awake()
    {
        // Registers this instance so other scripts reach it through root.text_manager.
        root.text_manager = this;

        txt_player.is_dialog_text = true;

        foreach (floating_text _ft in txt_extra)
            _ft.is_dialog_text = true;
    }

    public floating_text get_text(bool _is_player = false)
    {
        if (_is_player)
            return txt_player;

        // Wraps back to the first extra label, so with three labels calls return 0, 1, 2, 0 and so
        // on. clean_text also resets the index to 0.
        if (text_indx_given >= txt_extra.Length )
            text_indx_given = 0;

        return txt_extra[text_indx_given++];

    }

    public void clean_manager()
    {
        talking = false;

        conversation.Clear();

        txt_mouse.Text = string.Empty;

        clean_text();
    }

    private void clean_text()
    {
        text_indx_given = 0;

        txt_player.Text = string.Empty;
        foreach (floating_text _ft in txt_extra)
            _ft.Text = string.Empty;
    }

    public void set_text(GameObject _target, floating_text _text)
    {
        _text.set_target(_target);
    }

    public void set_conversation(List<Talk_item> _new_conv, bool _localize = true)
    {
        localize_text = _localize;
        root.Input_blocked = true;
        conversation.Clear();
        conversation.AddRange(_new_conv);

        start_conversation();
    }

    public IEnumerator preload_voice_and_start_conversation()
    {
        loading_sound = true;
        yield return music_manager.load_clip_async(conversation[0].dialog);
        if (conversation.Count > 0)
            start_conversation_real();
        loading_sound = false;
    }

    public void start_conversation()
    {
        if (load_voice_async)
            StartCoroutine(preload_voice_and_start_conversation());
        else
            start_conversation_real();

    }

    public void start_conversation_real()
    {

        conversation[0].talk(localize_text);
        // play_voice returns the clip length, which becomes the countdown for this line.
        next_talk_item_time = music_manager.play_voice(conversation[0].dialog, transform.position);
        if (root.cat_mode)
        {
            music_manager.kill_current_voices();

            // In cat mode the real voice is stopped and a random cat clip plays. For skippable
            // lines the cat clip's length becomes the countdown; other lines keep the earlier one.
            if (conversation[0].skip_able)
                next_talk_item_time = music_manager.play_voice(music_manager.load_clip("cat_voice/cat_" + Random.Range(0, constNames.cat_voice_max).ToString()), Vector3.zero);
            else
                music_manager.play_voice(music_manager.load_clip("cat_voice/cat_" + Random.Range(0, constNames.cat_voice_max).ToString()), Vector3.zero);
        }
        // A length of 0 falls back to the item's own time, such as the 5-second default.
        if (next_talk_item_time == 0)
            next_talk_item_time = conversation[0].time;

        talking = true;
    }

    public string get_current_line()
    {
        if (conversation != null && conversation.Count > 0)
            return conversation[0].dialog;

        return string.Empty;
    }

    public float get_current_talk_time()
    {
        return next_talk_item_time;
    }


    void test_conversation()
    {
        foreach (Talk_item _item in conversation)
        {
            print(_item.dialog);
        }
    }

    public void skip_to_next_item()
    {
        // Lines that can't be skipped, or are still loading, ignore skip requests.
        if (conversation[0].skip_able && !loading_sound)
        {
            music_manager.kill_current_voices();
            next_item();
        }
    }

    public void next_item()
    {
        clean_text();
        if (conversation.Count > 1)
        {
            // The speaker is stopped only when the next line has another actor, so back-to-back
            // lines by one actor don't interrupt its talking.
            if (conversation[0].actor != conversation[1].actor)
                conversation[0].stop_talk();

            conversation.RemoveAt(0);
            start_conversation();
        }
        else
        {
            talking = false;
            conversation[0].stop_talk();
            conversation.Clear();
      
            // After the last line, control goes to the first of these that applies: the running
            // cutscene, the buffered interactable's use animation, or the dialog tree. With none
            // of them, input is unblocked.
            if (root.current_cutscene_director != null)
                root.continue_script();
            else if (root.buffered_interactable != null)
            {
                root.buffered_interactable.animate_use();
                root.buffered_interactable = null;
            }
            else if (root.current_dialog_tree == null)
                root.Input_blocked = false;
            else
                root.current_dialog_tree.continue_conversation();

        }

    }

    void Update()
    {
        if (conversation.Count > 0 && talking)
        {
            // Moves on once the countdown reaches zero, but not while a clip is still loading.
            if (next_talk_item_time <= 0)
            {
                if (!loading_sound)
                    next_item();
            }
            else
                next_talk_item_time -= Time.deltaTime;
        }

    }

}
