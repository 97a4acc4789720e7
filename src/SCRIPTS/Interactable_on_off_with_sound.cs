/*
 * Toggles a linked object. The event marks that the state equals start_off: Start applies
 * start_off when the event exists and its opposite otherwise. Each toggle adds or removes the
 * event to match. With start_off true, the object starts inactive; the first use activates it and
 * adds the event, so it loads active. The use text follows the state.
 */
using UnityEngine;

public class Interactable_on_off_with_sound : Interactable_object {
    public string on_off_event;
    public GameObject obj_on_off;
    public bool start_off = true;
    bool is_active = false;

    public override void Start() {
        if (root.get_event(on_off_event)) {
            obj_on_off.SetActive(start_off);
            is_active = start_off;
        }
        else {
            obj_on_off.SetActive(!start_off);
            is_active = !start_off;
        }
        check_command_text_use();
    }

    void check_command_text_use() {
        if (is_active) {
            text_command_display_use = "turn_off";
        }
        else {
            text_command_display_use = "turn_on";
        }
    }

    public override void complete_use_action() {
        is_active = !is_active;
        obj_on_off.SetActive(is_active);
        if (is_active == start_off) {
            root.add_event(on_off_event);
        }
        else {
            root.remove_event(on_off_event);
        }
        check_command_text_use();
        base.complete_use_action();
    }

    /// <summary>
    /// Item use swaps one combine_id item for one grab_id item and plays "end_grab" on the user
    /// without calling the base completion.
    /// </summary>
    public override void complete_use_item_action() {
        root.add_item(grab_id, 1, true);
        root.remove_item(combine_id, 1);
        current_user.animate("end_grab");
    }
    /// <summary>
    /// Grabbing is disabled; this object only toggles or swaps items.
    /// </summary>
    public override void grab_item() {
        return;
    }
}
