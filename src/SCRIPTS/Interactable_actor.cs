/*
 * Talk opens the assigned dialog tree when talking is allowed and does nothing without one;
 * otherwise the refusal plays with the "cant_talk" animation.
 */
using UnityEngine;

public class Interactable_actor : Interactable_object {
    public Dialog_tree dialog_tree;

    public override void Start() {
        base.Start();
    }

    public override void talk_action() {
        if (can_talk) {
            if (dialog_tree != null) {
                dialog_tree.start_conversation();
            }
        }
        else {
            create_player_monologe(cant_talk_dialog, "cant_talk");
        }
    }
}
