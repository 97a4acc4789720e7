/*
 * Builds a conversation whose items fall into two groups, tagged "bleg" and "bfix".
 * check_branches_events reads the event "mangfixedleg" and switches on exactly one of the two tags
 * on each call, so which group is offered follows that event. create_tree assigns a secondary
 * start dialog and then registers the two groups, each ending with its own exit item.
 */
using UnityEngine;
using UnityEngine.UI;

public class mangoose_cript_dialogtree : Dialog_tree 
{
    /// <summary>
    /// These branch tags must match both the set_branch calls and the last constructor argument of
    /// each item.
    /// </summary>
    private string branch_broken = "bleg";
    private string branch_fix = "bfix";

    public mangoose_cript_dialogtree()
    {

    }    

    public override void Start()
    {
        base.Start();
    }

    //Prueba para abstraer las condiciones de los arboles
    public override void check_branches_events()
    {
        base.check_branches_events();
        // Only one of the two set_branch calls runs per check; this override sets no tag to false.
        if(root.get_event("mangfixedleg"))
        {
            set_branch(branch_fix, true);
        }
        else
        {
            set_branch(branch_broken, true);
        }
    }

    public override void create_tree()
    {
        // The secondary start dialog carries the "bleg" tag, like the first group of items.
        selected_item = new Dialog_item("mong_cript_intro_", 1, 2, "none", "none", "none", branch_broken);
        secondary_start_dialog = selected_item;

        selected_item = new Dialog_item("mong_cript_a_", 1, 7, "none", "none", "none", branch_broken);
        items.Add(selected_item);

        selected_item = new Dialog_item("mong_cript_b_", 1, 7, "none", "none", "none", branch_broken);
        items.Add(selected_item);

        selected_item = new Dialog_item("mong_cript_c_", 1, 7, "none", "none", "none", branch_broken);
        items.Add(selected_item);
        selected_item = new Dialog_item("mong_cript_exit_", 1, 2, "none", final_level, "none", branch_broken);
        items.Add(selected_item);


        // From here on, items carry branch_fix and mirror the first group with a, b, c and exit
        // entries.
        selected_item = new Dialog_item("mong_cript_f_a_", 1, 3, "none", "none", "none", branch_fix);
        items.Add(selected_item);
        selected_item = new Dialog_item("mong_cript_f_b_", 1, 3, "none", "none", "none", branch_fix);
        items.Add(selected_item);
        selected_item = new Dialog_item("mong_cript_f_c_", 1, 4, "none", "none", "none", branch_fix);
        items.Add(selected_item);
        selected_item = new Dialog_item("mong_cript_f_exit_", 1, 2, "none", final_level, "none", branch_fix);
        items.Add(selected_item);        
    }
}
