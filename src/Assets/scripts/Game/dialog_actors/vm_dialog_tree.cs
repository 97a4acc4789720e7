/*
 * Builds a conversation whose "plan" topic stays available until the event "veggym_c3_1" is
 * recorded. check_branches_events enables the branch_plan tag only while that event is absent.
 * create_tree tags veggym_c_ with that branch, and veggym_c1_ to veggym_c3_ carry lvl_plan in the
 * fourth constructor slot.
 */
using UnityEngine;

public class vm_dialog_tree : Dialog_tree 
{
    /// <summary>
    /// Both fields hold "c". veggym_c_ passes lvl_plan in the fifth slot and c1 to c3 pass it in
    /// the fourth, so these items are linked by this string.
    /// </summary>
    private string lvl_plan = "c";
    private string lvl_nextplan = "c";
    private string branch_plan = "plan";

    public vm_dialog_tree() 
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
        if (!root.get_event("veggym_c3_1"))
        {
            set_branch(branch_plan, true);
        }
    }

    public override void create_tree()
    {
        selected_item = new Dialog_item("veggym_intro_", 1, 16, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();

        starting_dialog = selected_item;        

        selected_item = new Dialog_item("veggym_a_", 1, 4, "none", "none", "none", "none");
        items.Add(selected_item);

        selected_item = new Dialog_item("veggym_b_", 1, 5, "none", "none", "none", "none");
        items.Add(selected_item);

        selected_item = new Dialog_item("veggym_c_",1,2,"none",lvl_plan,"none",branch_plan);
        items.Add(selected_item);

        selected_item = new Dialog_item("veggym_c1_",1,3,lvl_plan,lvl_nextplan,"none","none");
        items.Add(selected_item);

        selected_item = new Dialog_item("veggym_c2_",1,3,lvl_plan,lvl_nextplan,"none","none");
        items.Add(selected_item);

        selected_item = new Dialog_item("veggym_c3_",1,7,lvl_plan,"none","none","none");
        selected_item.disapear_after_dialog();
        // This writes index 6, so it relies on the constructor building at least seven entries for
        // this item.
        selected_item.dialog_sequence[6].talk_animation = "give";
        items.Add(selected_item);

        selected_item = new Dialog_item("veggym_d_",1,5,"none","none","none","none");
        items.Add(selected_item);

        // This is the only item that passes any_level, and it pairs it with final_level.
        selected_item = new Dialog_item("veggym_exit_",1,2,any_level,final_level,"none","none");
        items.Add(selected_item);
    }	
}
