/*
 * Defines one character's dialog tree: a one-time intro, a secondary intro, topic items A to F and
 * an exit to final_level. After the base check, two saved events are copied into branches of the
 * same name, and items E and F pass those names as their last argument. Item B records
 * cidwalkeyknow, so a later branch check turns on the branch that item F uses.
 */
using UnityEngine;

// Arbol de diálogos de Foxy en el museo
public class dialog_foxy_mh : Dialog_tree {

    public dialog_foxy_mh() {
    }

    public override void Start() {        
        base.Start();
    }

    public override void check_branches_events() {
        base.check_branches_events();
        // Each branch is only set to true here and never cleared. It stays set once its event has
        // been recorded.
        if (root.get_event("cidwalkeyknow")) {
            set_branch("cidwalkeyknow", true);
        }
        if (root.get_event("cursedtrophy")) {
            set_branch("cursedtrophy", true);
        }
    }
    //Arbol de diálogos definidos con los parámetros
    public override void create_tree() {
        //Intro
        selected_item = new Dialog_item("diag_foxy_mh_intro_", 1, 6, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        starting_dialog = selected_item;
        //Intro 2
        selected_item = new Dialog_item("diag_foxy_mh_introb_", 1, 2, "none", "none", "none", "none");
        // Stored separately from starting_dialog. Unlike the first intro, it is not marked to
        // disappear.
        secondary_start_dialog = selected_item;
        //A
        selected_item = new Dialog_item("diag_foxy_mh_a_", 1, 7, "none", "none", "none", "none");
        items.Add(selected_item);
        //B
        selected_item = new Dialog_item("diag_foxy_mh_b_", 1, 7, "none", "none", "none", "none");        
        // Finishing B records the event that check_branches_events later turns into the
        // cidwalkeyknow branch, which item F needs.
        selected_item.event_name = "cidwalkeyknow";        
        items.Add(selected_item);
        //C
        selected_item = new Dialog_item("diag_foxy_mh_c_", 1, 7, "none", "none", "none", "none");        
        items.Add(selected_item);
        //D
        selected_item = new Dialog_item("diag_foxy_mh_d_q", 1, 3, "none", "none", "diag_foxy_mh_d_", "none");
        items.Add(selected_item);
        //E
        selected_item = new Dialog_item("diag_foxy_mh_e_", 1, 14, "none", "none", "none", "cursedtrophy");
        items.Add(selected_item);
        //f
        selected_item = new Dialog_item("diag_foxy_mh_f_", 1, 11, "none", "none", "none", "cidwalkeyknow");
        items.Add(selected_item);
        //Exit
        selected_item = new Dialog_item("diag_foxy_mh_exit_", 1, 2, "none", final_level, "none", "none");
        items.Add(selected_item);
    }
}
