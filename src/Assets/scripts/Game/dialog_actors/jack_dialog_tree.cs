/*
 * Builds one actor's conversation by filling the base tree's start dialogs and item list. It also
 * switches on the branch "a1" once a named event has been recorded. create_tree registers the
 * items, and check_branches_events calls the base version first so that the base rules still run
 * before this tree's own check.
 */
using UnityEngine;
using UnityEngine.UI;

public class jack_dialog_tree : Dialog_tree
{
    /// <summary>
    /// The same string is the event_name of the werew_a_ item and the event that
    /// check_branches_events looks up, so the two uses must stay equal.
    /// </summary>
    private string event_were_a = "event_were_a";

    public jack_dialog_tree()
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
        if (root.get_event(event_were_a))
        {
            set_branch("a1", true);
        }
    }

    public override void create_tree()
    {
        selected_item = new Dialog_item("werew_intro_", 1, 12, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();

        starting_dialog = selected_item;

        selected_item = new Dialog_item("werew_introb_", 1, 2, "none", "none", "none", "none");
        secondary_start_dialog = selected_item;

        selected_item = new Dialog_item("werew_a_", 1, 13, "none", "none", "none", "none");
        selected_item.event_name = event_were_a;

        items.Add(selected_item);

        // This item is tagged "a1", the same string that check_branches_events passes to
        // set_branch.
        selected_item = new Dialog_item("werew_a1_", 1, 3, "none", "none", "none", "a1");
        selected_item.title = "werew_a1_q";
        items.Add(selected_item);

        selected_item = new Dialog_item("werew_b_", 1, 8, "none", "none", "none", "none");
        // This indexes into the sequence built by the constructor, so the item needs at least six
        // entries for index 5 to exist.
        selected_item.dialog_sequence[5].talk_animation = "notalk";
        items.Add(selected_item);

        selected_item = new Dialog_item("werew_c_", 1, 8, "none", "none", "none", "none");
        items.Add(selected_item);

        selected_item = new Dialog_item("werew_d_", 1, 4, "none", "none", "none", "none");
        items.Add(selected_item);

        selected_item = new Dialog_item("werew_exit_", 1, 2, "none", final_level, "none", "none");
        items.Add(selected_item);
    }
}
