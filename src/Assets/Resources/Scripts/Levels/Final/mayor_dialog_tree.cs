/*
 * Builds the mayor's conversation as a set of Dialog_item entries. An intro entry starts the talk
 * and is marked to disappear after it plays. Topic entries mayor_a_ through mayor_e_ follow, and
 * an exit entry passes final_level where every other entry passes "none". Start and
 * check_branches_events hand off to the base Dialog_tree.
 */
using UnityEngine;

public class mayor_dialog_tree : Dialog_tree 
{
	// Use this for initialization
	public override void Start () 
    {
        base.Start();
	}

    public override void check_branches_events()
    {
        base.check_branches_events();

        if(root.get_event(""))
        {

        }
    }

    public override void create_tree()
    {
        selected_item = new Dialog_item("mayor_intro_", 1, 7, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        starting_dialog = selected_item;

        selected_item = new Dialog_item("mayor_a_", 1, 9, "none", "none", "none", "none");
        items.Add(selected_item);

        selected_item = new Dialog_item("mayor_b_", 1, 8, "none", "none", "none", "none");
        items.Add(selected_item);

        selected_item = new Dialog_item("mayor_c_", 1, 6, "none", "none", "none", "none");
        items.Add(selected_item);

        selected_item = new Dialog_item("mayor_d_", 1, 18, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        // Inserting at index 14 pushes the existing entry 14 and every later entry down by one.
        // The new step therefore follows entry 13 and copies its actor. It plays the "pills" talk
        // animation for a time of 1 and cannot be skipped.
        selected_item.dialog_sequence.Insert(14, new Talk_item("none", "talk", true, 5));
        selected_item.dialog_sequence[14].talk_animation = "pills";
        selected_item.dialog_sequence[14].actor = selected_item.dialog_sequence[13].actor;
        selected_item.dialog_sequence[14].time = 1;
        selected_item.dialog_sequence[14].skip_able = false;
        items.Add(selected_item);

        selected_item = new Dialog_item("mayor_e_", 1, 8, "none", "none", "none", "none");
        items.Add(selected_item);

        selected_item = new Dialog_item("mayor_exit_", 1, 2, "none", final_level, "none", "none");
        items.Add(selected_item);


    }
}
