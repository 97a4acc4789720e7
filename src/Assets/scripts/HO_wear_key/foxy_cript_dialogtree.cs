/*
 * Builds the dialog at foxy_cript. check_branches_events picks one branch of each pair a/ar, b/br
 * and d/dr, depending on whether walawake, mangfixedleg and chestgrave are set, and that choice
 * decides which topic items apply. start_dialog replaces the lines of foxy_cript_b_1 with a list
 * assembled from cid_give_ events at the moment it starts.
 */
using System.Collections.Generic;
using UnityEngine;

public class foxy_cript_dialogtree : Dialog_tree
{
    public foxy_cript_dialogtree ()
    {

    }

    public override void Start()
    {

        base.Start();
    }

    public override void check_branches_events()
    {
        base.check_branches_events();

        // Each pair gets exactly one branch per call: the plain letter while the event is missing,
        // the r version once it is set.
        if (!root.get_event("walawake"))
            set_branch("a", true);
        else
            set_branch("ar", true);


        if (!root.get_event("mangfixedleg"))
            set_branch("b", true);
        else
            set_branch("br", true);

        if (!root.get_event("chestgrave"))
            set_branch("d", true);
        else
            set_branch("dr", true);
    }

    public override void create_tree()
    {
        //0
        selected_item = new Dialog_item("foxy_cript_intro_", 1, 2, "none", "none", "none", "none");
        secondary_start_dialog = selected_item;

        //1
        selected_item = new Dialog_item("foxy_cript_a_", 1, 12, "none", "none", "none", "a");
        items.Add(selected_item);

        //2
        selected_item = new Dialog_item("foxy_cript_ar_", 1, 8, "none", "none", "none", "ar");
        items.Add(selected_item);

        //3
        selected_item = new Dialog_item("foxy_cript_b_", 1, 4, "none", "none", "none", "b");
        items.Add(selected_item);

        //4
        selected_item = new Dialog_item("foxy_cript_br_", 1, 5, "none", "none", "none", "br");
        items.Add(selected_item);

        //5
        selected_item = new Dialog_item("foxy_cript_c_", 1, 3, "none", "none", "none", "none");
        items.Add(selected_item);

        //6
        selected_item = new Dialog_item("foxy_cript_d_", 1, 5, "none", "none", "none", "d");
        items.Add(selected_item);

        //7
        selected_item = new Dialog_item("foxy_cript_dr_", 1, 11, "none", "none", "none", "dr");
        items.Add(selected_item);

        //8
        selected_item = new Dialog_item("foxy_cript_e_", 1, 6, "none", "none", "none", "none");
        items.Add(selected_item);

        //9
        selected_item = new Dialog_item("wal_cript_exit_", 1, 1, "none", final_level, "none", "none");
        items.Add(selected_item);

    }

    public override void start_dialog(Dialog_item _diag)
    {
        // Two fixed lines come first, then one line for each cid_give_ event not yet set. When two
        // or more are added, foxy_cript_b_2_4 is inserted before the last one. Example: with pliz
        // and salt missing the list is b_1, b_2_1, b_2_2, b_2_4, b_2_5. With only one missing the
        // count is 3, so 2 < 2 fails and nothing is inserted.
        if (_diag.title == "foxy_cript_b_1")
        {
            int missing_start = 0;
            List<Talk_item> custom_dialog = new List<Talk_item>();

            custom_dialog.Add(new Talk_item("foxy_cript_b_1", "talk", true, 5.0f));
            custom_dialog.Add(new Talk_item("foxy_cript_b_2_1", "talk", true, 5.0f));
            missing_start = custom_dialog.Count;

            if (!root.get_event("cid_give_pliz"))
                custom_dialog.Add(new Talk_item("foxy_cript_b_2_2", "talk", true, 5.0f));

            if (!root.get_event("cid_give_flyhair"))
                custom_dialog.Add(new Talk_item("foxy_cript_b_2_3", "talk", true, 5.0f));
            
            if (!root.get_event("cid_give_salt"))
                custom_dialog.Add(new Talk_item("foxy_cript_b_2_5", "talk", true, 5.0f));

            if (missing_start < custom_dialog.Count - 1)
                custom_dialog.Insert(custom_dialog.Count - 1, new Talk_item("foxy_cript_b_2_4", "talk", true, 5.0f));
            
            // The list goes straight to text_manager and the method returns, so base.start_dialog
            // is not called for this item.
            root.text_manager.set_conversation(custom_dialog);
            return; 
        }

        base.start_dialog(_diag);
    }

}
