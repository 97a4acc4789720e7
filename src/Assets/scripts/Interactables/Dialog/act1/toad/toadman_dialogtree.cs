/*
 * Runs the toad man's conversation, whose lines are split by the cid_has_freedrinks event. Without
 * the event, the branch shared by the a to e lines is enabled. Once the event exists, the
 * conversation opens with introc instead of the first intro, and the f line, whose branch carries
 * the event's name, is enabled instead.
 */
using UnityEngine;

public class toadman_dialogtree : Dialog_tree {

    /// <summary>
    /// Used both as the event that is checked and as the branch name given to the f item.
    /// </summary>
    private const string event_cat = "cid_has_freedrinks";
    private const string branch_nodrumer = "branch_nodrumer";


    private Dialog_item introc;


    //OVERRIDE
    public override void Start()
    {
        base.Start();
    }

    public override void start_conversation()
    {
        if (root.get_event(event_cat))
        {
            // starting_dialog is overwritten for good, so the first intro is not shown again after
            // the event.
            starting_dialog = introc;
        }

        base.start_conversation();
    }

    public override void check_branches_events()
    {
        base.check_branches_events();
        // Exactly one of the two branches is enabled on each check.
        if (root.get_event(event_cat))
            set_branch(event_cat, true);
        else
            set_branch(branch_nodrumer, true);
    }


    public override void create_tree()
    {
        //I
        selected_item = new Dialog_item("toadman_intro_", 1, 20, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        starting_dialog = selected_item;

        //II
        selected_item = new Dialog_item("toadman_introb_", 1, 2, "none", "none", "none", "none");
        secondary_start_dialog = selected_item;

        //II
        selected_item = new Dialog_item("toadman_introc_", 1, 2, "none", "none", "none", "none");
        introc = selected_item;

        //III
        //a
        selected_item = new Dialog_item("toadman_a_", 1, 4, "none", "none", "none", branch_nodrumer);
        items.Add(selected_item);

        //b
        selected_item = new Dialog_item("toadman_b_", 1, 5, "none", "none", "none", branch_nodrumer);
        items.Add(selected_item);

        //c
        selected_item = new Dialog_item("toadman_c_", 1, 7, "none", "none", "none", branch_nodrumer);
        items.Add(selected_item);

        //d
        selected_item = new Dialog_item("toadman_d_", 1, 3, "none", "none", "none", branch_nodrumer);
        items.Add(selected_item);

        //e
        selected_item = new Dialog_item("toadman_e_", 1, 7, "none", "none", "none", branch_nodrumer);
        items.Add(selected_item);

        //f
        selected_item = new Dialog_item("toadman_f_", 1, 5, "none", "none", "none", event_cat);
        items.Add(selected_item);

        //exit
        selected_item = new Dialog_item("toadman_exit_", 1, 2, "none", final_level, "none", "none");
        items.Add(selected_item);
    }

}
