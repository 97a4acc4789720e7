using UnityEngine;

// Animator del tio de te antes de pasar la puerta
public class script_animator_dan_teapot_blocking : MonoBehaviour {
    //Give key item for trapdoor
    public void get_keys() {
        // Adds one basement_key. Nothing here stops a repeat call from adding another.
        root.add_item("basement_key", 1, true);
    }

    public void continue_conversation() {
        root.text_manager.next_item();
    }
}
