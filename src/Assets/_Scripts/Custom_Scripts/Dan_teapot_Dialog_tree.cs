/*
 * Builds one character's conversation tree from fixed lists of Talk_item lines, with one
 * Dialog_item per question, and can reopen a branch that depends on a saved event. Start checks
 * that event before calling base.Start, so the branch is already in place when the base class
 * begins its work. create_tree reuses the single list l for every item and clears it before
 * filling the next one. The items for question 5, 5_1 and 5_2 are linked through the LEVEL_5
 * label. Item 5_2 opens BRANCH_AFTER_KEY, and item 5_3 passes that same branch as its last
 * argument.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dan_teapot_Dialog_tree : Dialog_tree {
    /// <summary>
    /// This one name is used in three places: the branch added in Start, the add_open_branch call
    /// on item 5_2, and the last argument of item 5_3. All three must stay identical.
    /// </summary>
    const string BRANCH_AFTER_KEY = "after_keys";
    /// <summary>
    /// Item pregunta_5 passes this label as its second level argument, and items 5_1 and 5_2 pass
    /// it as their first, which ties the three together.
    /// </summary>
    const string LEVEL_5 = "5";

    public Dan_teapot_Dialog_tree() {
    }
    public override void Start() {
        if (root.get_event("front_castle_dan_teapot_diag1_pregunta_5")) {
            branches.Add(BRANCH_AFTER_KEY);
        }
        // The branch has to be added before this call, so that it is present when the base class
        // runs.
        base.Start();
    }
    /// <summary>
    /// This override is empty and does not call the base method, so no base branch logic runs for
    /// this tree. Start is the only place here that sets a branch.
    /// </summary>
    public override void check_branches_events() {
    }
    public override void create_tree() {
        List<Talk_item> l = new List<Talk_item>();

        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_intro_a", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_intro_b", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_intro_c", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_intro_d", "talk", true, 5));
        // The opening item is not added to items. It has the same title as the respuesta_1 item
        // built right after it.
        selected_item = new Dialog_item("front_castle_dan_teapot_diag1_pregunta_1", "none", "none", l, "none");
        selected_item.disapear_after_dialog();
        starting_dialog = selected_item;

        // Clearing is needed because l is shared. Without it, the lines from the previous item
        // would be carried into this one.
        l.Clear();
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_respuesta_1_a", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_1_b", "talk", true, 5));
        // A line with the text "none" and only a third argument ends this exchange. Items 2, 3, 4
        // and 5_2 end the same way.
        l.Add(new Talk_item(dialog_actor, "none", "TalkAboutEverything01"));
        selected_item = new Dialog_item("front_castle_dan_teapot_diag1_pregunta_1", "none", "none", l, "none");
        selected_item.disapear_after_dialog();
        items.Add(selected_item);

        l.Clear();
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_respuesta_2_a", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_2_b", "talk", true, 5));
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_respuesta_2_c", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_2_d", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "none", "TalkAboutEverything02"));
        selected_item = new Dialog_item("front_castle_dan_teapot_diag1_pregunta_2", "none", "none", l, "none");
        selected_item.disapear_after_dialog();
        items.Add(selected_item);

        l.Clear();
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_respuesta_3_a", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_3_b", "talk", true, 5));
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_respuesta_3_c", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_3_d", "talk", true, 5));
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_respuesta_3_e", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_3_f", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "none", "TalkAboutEverything03"));
        selected_item = new Dialog_item("front_castle_dan_teapot_diag1_pregunta_3", "none", "none", l, "none");
        selected_item.disapear_after_dialog();
        items.Add(selected_item);

        l.Clear();
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_respuesta_4_a", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_4_b", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "none", "TalkAboutEverything04"));
        selected_item = new Dialog_item("front_castle_dan_teapot_diag1_pregunta_4", "none", "none", l, "none");
        selected_item.disapear_after_dialog();
        items.Add(selected_item);

        l.Clear();
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_respuesta_5_a", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_5_b", "talk", true, 5));
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_respuesta_5_c", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_5_d", "talk", true, 5));
        // Item 5 moves the tree to LEVEL_5 and records trapdoor_lever_first_use as its event.
        selected_item = new Dialog_item("front_castle_dan_teapot_diag1_pregunta_5", "none", LEVEL_5, l, "none");
        selected_item.event_name = "trapdoor_lever_first_use";
        selected_item.disapear_after_dialog();
        items.Add(selected_item);

        l.Clear();
        // This item opens with the player speaking the pregunta_5_1 key, not a respuesta_*_a key
        // as the earlier items do.
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_pregunta_5_1", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_5_1_b", "talk", true, 5));
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_respuesta_5_1_c", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_5_1_d", "talk", true, 5));
        selected_item = new Dialog_item("front_castle_dan_teapot_diag1_pregunta_5_1", LEVEL_5, LEVEL_5, l, "none");
        selected_item.disapear_after_dialog();
        items.Add(selected_item);

        l.Clear();
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_pregunta_5_2", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_5_2_b", "talk", true, 5));
        // This line passes "keys" and false, while every other line with five arguments passes
        // "talk" and true.
        l.Add(new Talk_item(dialog_actor, "none", "keys", false, 5));
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_respuesta_5_2_c", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_5_2_d", "talk", true, 5));
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_respuesta_5_2_e", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "none", "TalkAboutEverything05"));
        selected_item = new Dialog_item("front_castle_dan_teapot_diag1_pregunta_5_2", LEVEL_5, "none", l, "none");
        // Finishing 5_2 opens BRANCH_AFTER_KEY, the branch that item 5_3 requires.
        selected_item.add_open_branch(BRANCH_AFTER_KEY);
        selected_item.disapear_after_dialog();
        items.Add(selected_item);

        //When get key
        l.Clear();
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_pregunta_5_3", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_5_3_b", "talk", true, 5));
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_respuesta_5_3_c", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_5_3_d", "talk", true, 5));
        // Item 5_3 is gated on BRANCH_AFTER_KEY. Unlike the items before it, it is not marked with
        // disapear_after_dialog.
        selected_item = new Dialog_item("front_castle_dan_teapot_diag1_pregunta_5_3", "none", "none", l, BRANCH_AFTER_KEY);
        items.Add(selected_item);

        l.Clear();
        l.Add(new Talk_item(root.player_script, "front_castle_dan_teapot_diag1_pregunta_6", "talk", true, 5));
        l.Add(new Talk_item(dialog_actor, "front_castle_dan_teapot_diag1_respuesta_6_b", "talk", true, 5));
        // Item 6 passes final_level as its second level argument, the same value the exit items of
        // the other trees use.
        selected_item = new Dialog_item("front_castle_dan_teapot_diag1_pregunta_6", "none", final_level, l, "none");
        items.Add(selected_item);
    }
}
