/*
 * Builds the dialog with the gamblers. Both intros and item b are marked with
 * disapear_after_dialog. Item c is gated on branch c, which check_branches_events enables once
 * root has the event gamblers_b_1.
 */
using UnityEngine;

public class gamblers_dialogtree : Dialog_tree
{
    public gamblers_dialogtree ()
    {

    }

    public override void Start()
    {

        base.Start();
    }

    public override void check_branches_events()
    {
        base.check_branches_events();

        // This override only adds branch c, and only while that event is set.
        if (root.get_event("gamblers_b_1"))
            set_branch("c", true);
    }

    public override void create_tree()
    {
        //0
        selected_item = new Dialog_item("gamblers_intro_", 1, 11, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        starting_dialog = selected_item;

        //1
        selected_item = new Dialog_item("gamblers_introb_", 1, 3, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        
        secondary_start_dialog = selected_item;

        //2
        selected_item = new Dialog_item("gamblers_a_", 1, 10, "none", "none", "none", "none");
        items.Add(selected_item);

        //3
        selected_item = new Dialog_item("gamblers_b_", 1, 5, "none", "none", "none", "none");
        // Unlike a, c, d and the exit, item b is marked with disapear_after_dialog.
        selected_item.disapear_after_dialog();
        items.Add(selected_item);

        //4
        selected_item = new Dialog_item("gamblers_c_", 1, 14, "none", "none", "none", "c");
        items.Add(selected_item);

        //5
        selected_item = new Dialog_item("gamblers_d_", 1, 6, "none", "none", "none", "none");
        items.Add(selected_item);

        //6
        selected_item = new Dialog_item("gamblers_exit_", 1, 1, "none", final_level, "none", "none");
        items.Add(selected_item);

    }
}
