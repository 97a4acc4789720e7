/*
 * Once the event "cidusesugarcubes" exists, grabbing is switched off and each use alternates the
 * refusal line between two alternatives. Start is left empty, so the base setup does not run.
 */
using UnityEngine;

public class Interactable_sugar_cubes : Interactable_object {
    string[] cant_use_dialog_alt1 = new string[] { "town_alley_sugar_cubes_grab3_1" };
    string[] cant_use_dialog_alt2 = new string[] { "town_alley_sugar_cubes_grab4_1" };
    public override void Start() {
        
    }

    public override void use_action() {
        if (root.get_event("cidusesugarcubes")) {
            can_be_use = false;
            // Compares the first key only; cant_use_dialog must have at least one entry here.
            if (cant_use_dialog[0] == cant_use_dialog_alt1[0]) {
                cant_use_dialog = cant_use_dialog_alt2;
            }
            else {
                cant_use_dialog = cant_use_dialog_alt1;
            }
        }
        base.use_action();
    }
}
