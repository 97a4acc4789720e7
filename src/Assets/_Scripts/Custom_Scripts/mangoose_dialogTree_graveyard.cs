/*
 * Defines a graveyard character's conversation, whose progress follows saved events. When a dialog
 * ends on the level_movie level, it hands off to a walking sequence through SendMessage.
 * check_branches_events clears every branch each time and rebuilds them: "none" always,
 * cidwalkeyknow if its event is set, and, once pierap is set, one of f, g, h or hshort chosen by
 * nested event checks. Items F and H also open the next of these branches and close their own. The
 * "animate_spear" animator flag is switched off while a conversation runs and back on when it
 * ends.
 */
using UnityEngine;

// Arbol de diálogos de la mangosta
public class mangoose_dialogTree_graveyard : Dialog_tree {
    /// <summary>
    /// Items H and H short pass this as their fifth argument, and continue_conversation compares
    /// actual_level against it.
    /// </summary>
    string level_movie = "level_movie";

    public mangoose_dialogTree_graveyard() {
    }

    public override void Start() {        
        // Both animations are added to the actor before base.Start runs.
        dialog_actor.auto_talk_animations.Add("stand_look_camera");        
        dialog_actor.auto_talk_animations.Add("normal_look");
        base.Start();
    }

    public override void check_branches_events() {
        //Scape branch to reset diálogos
        branches.Clear();
        // "none" is set again after the clear, and the intro-free items pass "none" as their
        // branch.
        set_branch("none", true);
        //Following branch
        if (root.get_event("cidwalkeyknow")) {
            set_branch("cidwalkeyknow", true);
        }
        //Check progres
        if (root.get_event("pierap")) {
            if (root.get_event("cidfootprints")) {
                // For example, with pierap, cidfootprints and diag_monggrav_h_1 all set, only
                // hshort is chosen. Without diag_monggrav_h_1, h is chosen.
                if (root.get_event("diag_monggrav_h_1")) {
                    set_branch("hshort", true);
                } else {
                    set_branch("h", true);
                }
            } else if (root.get_event("diag_monggrav_f_1")) {
                set_branch("g", true);
            } else {
                set_branch("f", true);
            }
        }
    }

    public override void continue_conversation() {
        if (actual_level == level_movie) {
            // On level_movie, the walking sequence is started on this GameObject's components, and
            // base.continue_conversation is skipped.
            SendMessage("start_movie_walking");
        } else {
            base.continue_conversation();
        }
    }

    public override void start_conversation() {
        // The spear flag is turned off before the base start, and end_conversation turns it back
        // on.
        dialog_actor.body.SetBool("animate_spear", false);
        base.start_conversation();
    }

    public override void end_conversation() {
        dialog_actor.body.SetBool("animate_spear", true);
        base.end_conversation();
    }
    //Arbol de diálogos definidos con los parámetros
    public override void create_tree() {
        //Intro
        selected_item = new Dialog_item("diag_monggrav_intro_", 1, 4, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        starting_dialog = selected_item;
        //Intro 2
        selected_item = new Dialog_item("diag_monggrav_introb_", 1, 2, "none", "none", "none", "none");
        secondary_start_dialog = selected_item;
        //A
        selected_item = new Dialog_item("diag_monggrav_a_", 1, 10, "none", "none", "none", "none");
        items.Add(selected_item);
        //B
        selected_item = new Dialog_item("diag_monggrav_b_", 1, 21, "none", "none", "none", "none");
        // Finishing B records pierap, which lets the f/g/h branch selection begin.
        selected_item.event_name = "pierap";
        items.Add(selected_item);
        //C
        selected_item = new Dialog_item("diag_monggrav_c_", 1, 4, "none", "none", "none", "none");
        // C opens cidwalkeyknow for the current visit and also records the event, so the branch is
        // set again after the next clear.
        selected_item.add_open_branch("cidwalkeyknow");
        selected_item.event_name = "cidwalkeyknow";
        items.Add(selected_item);
        //D
        selected_item = new Dialog_item("diag_monggrav_d_", 1, 4, "none", "none", "none", "none");
        items.Add(selected_item);
        //E
        selected_item = new Dialog_item("diag_monggrav_e_", 1, 5, "none", "none", "none", "cidwalkeyknow");
        items.Add(selected_item);
        //f
        selected_item = new Dialog_item("diag_monggrav_f_", 1, 11, "none", "none", "none", "f");
        selected_item.add_open_branch("g");
        selected_item.add_close_branch("f");
        selected_item.disapear_after_dialog();
        // The second insert at index 5 counts the line added at index 1. The 11 generated lines
        // become 13, and both added lines are the same short 0.1-second line with different look
        // animations.
        selected_item.dialog_sequence.Insert(1, new Talk_item("diag_monggrav_h_3", "talk", true, 5f));        
        selected_item.dialog_sequence[1].talk_animation = "looks_left";
        selected_item.dialog_sequence[1].time = 0.1f;
        selected_item.dialog_sequence.Insert(5, new Talk_item("diag_monggrav_h_3", "talk", true, 5f));        
        selected_item.dialog_sequence[5].talk_animation = "looks_right";
        selected_item.dialog_sequence[5].time = 0.1f;
        items.Add(selected_item);
        //G
        selected_item = new Dialog_item("diag_monggrav_g_", 1, 4, "none", "none", "none", "g");
        items.Add(selected_item);
        //H
        selected_item = new Dialog_item("diag_monggrav_h_", 1, 5, "none", level_movie, "none", "h");
        selected_item.dialog_sequence[1].talk_animation = "stand_look_camera";
        selected_item.dialog_sequence[2].talk_animation = "looks_left";
        selected_item.dialog_sequence[2].time = 1.5f;
        selected_item.add_open_branch("hshort");
        selected_item.add_close_branch("h");
        selected_item.disapear_after_dialog();
        items.Add(selected_item);
        //H short
        selected_item = new Dialog_item("diag_monggrav_hshort_", 1, 2, "none", level_movie, "none", "hshort");
        items.Add(selected_item);
        //Exit
        selected_item = new Dialog_item("diag_monggrav_exit_", 1, 2, "none", final_level, "none", "none");
        items.Add(selected_item);
    }
}
