/*
 * Turns into a door once its key combination succeeds. Open_event_name keeps that across loads:
 * Start fires "open" to jump to the opened look, while the live combine fires "animate" and
 * consumes one key item.
 */
using UnityEngine;

public class Interactable_door_that_opens_with_key : Interactable_object {
    public string open_event_name;
    public Animator open_animation;
    public string door_open_name = "other";
    public AudioClip audio_open;
    public AudioClip audio_close;

    public override void Start() {
        if (root.get_event(open_event_name)) {
            open_animation.SetTrigger("open");
            open_door();
        }
    }

    public override void combine_with_items_selected() {
        root.add_event(open_event_name);
        root.remove_item(combine_id, 1);
        open_animation.SetTrigger("animate");
        open_door();
        play_sound();
    }

    /// <summary>
    /// Setting is_door is what makes Game_Character treat later clicks as a door exit; display_name
    /// switches to door_open_name.
    /// </summary>
    public void open_door() {
        is_door = true;
        display_name = door_open_name;
    }
    /// <summary>
    /// The clip follows is_door, so right after open_door the open sound plays; an unassigned clip
    /// plays nothing.
    /// </summary>
    public void play_sound() {
        if (is_door) {
            if(audio_open != null) {
                music_manager.play_sound(audio_open, transform.position);
            }
        }
        else {
            if(audio_close != null) {
                music_manager.play_sound(audio_close, transform.position);
            }
        }
    }
}
