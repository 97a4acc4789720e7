/*
 * Grab_event doubles as a "gone" flag. Once it is recorded the object disappears on every load,
 * unless event_cancel is set to a recorded event. Grabbing records the event, plays a sound only
 * when no item id is given, and removes the object.
 */
using UnityEngine;

public class Interactable_combine_and_change : Interactable_object {

    public string event_cancel = "none";

    public override void Start() {
        if(root.get_event(grab_event)) {
            if (event_cancel != "none" && root.get_event(event_cancel)) {
                return;
            }
            disapear();
        }
    }

    public override void grab_item() {
        root.add_event(grab_event);
        base.grab_item();
        if (grab_id == "none") {
            grab_sound();
        }
        disapear();
    }
}
