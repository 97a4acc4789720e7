/*
 * Builds a short conversation of four items plus a secondary start dialog. It adds no branch
 * conditions beyond those of the base class. One item gets an extra line spliced into its
 * generated sequence.
 */
using UnityEngine;

public class walrus_cript_dialogtree : Dialog_tree {
    public walrus_cript_dialogtree()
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
    }

    public override void create_tree()
    {
        selected_item = new Dialog_item("wal_cript_intro_", 1, 2, "none", "none", "none", "none");
        secondary_start_dialog = selected_item;

        //items
        selected_item = new Dialog_item("wal_cript_a_", 1, 4, "none", "none", "none", "none");
        items.Add(selected_item);

        selected_item = new Dialog_item("wal_cript_b_", 1, 2, "none", "none", "none", "none");
        items.Add(selected_item);

        selected_item = new Dialog_item("wal_cript_c_", 1, 2, "none", "none", "none", "none");
        // Inserting at index 1 puts the extra line right after the first generated entry and
        // shifts the later entries back by one.
        selected_item.dialog_sequence.Insert(1, new Talk_item("cafe_muerte_desc_2", "talk", true, 5f));
        items.Add(selected_item);

        selected_item = new Dialog_item("wal_cript_exit_", 1, 2, "none", final_level, "none", "none");
        items.Add(selected_item);
    }
}
