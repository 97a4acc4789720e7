/*
 * Runs Pedro's conversation in one of two forms, chosen when the tree is built. Before the act2
 * event it is an ink thread; after it, a hot-dog thread in which Pedro hands over a sausage or a
 * card. start_dialog sets the sprite Pedro holds and buffers the item id when a giving line
 * starts. The item is added to the inventory at the next check_branches_events, which also opens
 * branches from events and from whether a sausage is already held.
 */
using UnityEngine;

public class pedro_dialogtree : Dialog_tree {

    public SpriteRenderer item_give;
    public Sprite sp_card;
    public Sprite sp_sausage;

    /// <summary>
    /// Used as an event name, set by the diag_pedro_a_ item, and as a branch name.
    /// </summary>
    private string branch_ink = "pedroink";
    /// <summary>
    /// The literal "none" means no item is waiting to be given.
    /// </summary>
    private string buffered_additem = "none";



    //OVERRIDE
    public override void Start()
    {
        base.Start();
    }

    public override void check_branches_events()
    {
        // Runs before the branch checks, so a sausage handed over here is already in the inventory
        // when the b3 test below looks for one.
        check_buffered_item();

        base.check_branches_events();
        // Until cidgetsink exists, the ink thread shows either its first line or, once pedroink is
        // set, its follow-up.
        if (!root.get_event("cidgetsink"))
        {
            if (root.get_event(branch_ink))
                set_branch(branch_ink, true);
            else
                set_branch("cidgetsink", true);

        }

        if (root.get_event("dpedro_b_1")) {
            set_branch("b1", true);
        }

        if (root.get_event("dpedro_b1_1"))
        {
            set_branch("b2", true);
        }

        // Example: with cidhotdogdemons set and no sausage held, b3 opens and its line gives one;
        // holding a sausage opens b3no instead.
        if (root.get_event("cidhotdogdemons"))
        {
            if (root.get_item("sausage") == null)
                set_branch("b3", true);
            else
                set_branch("b3no", true);
        }

    }


    private void check_buffered_item () {
        if (buffered_additem != "none") {
            root.add_item(buffered_additem, 1, true);
            buffered_additem = "none";
        }
    }


    public override void create_tree()
    {

        // Which thread is built depends on the act2 event at the moment create_tree runs.
        if (!root.get_event("act2"))
        {
            selected_item = new Dialog_item("town_alley_pedro_talk_a_", 1, 4, "none", "none", "none", "none");
            selected_item.disapear_after_dialog();
            starting_dialog = selected_item;


            selected_item = new Dialog_item("town_alley_pedro_talk_b_", 1, 2, "none", "none", "none", "none");
            secondary_start_dialog = selected_item;

            //I
            selected_item = new Dialog_item("diag_pedro_a_", 1, 11, "none", "none", "none", "cidgetsink");
            selected_item.event_name = branch_ink;
            items.Add(selected_item);

            //II
            selected_item = new Dialog_item("diag_pedro_b_", 1, 9, "none", "none", "none", branch_ink);
            selected_item.event_name = "cidknowink";
            items.Add(selected_item);

            selected_item = new Dialog_item("diag_pedro_c_", 1, 6, "none", "none", "none", "none");
            items.Add(selected_item);

            selected_item = new Dialog_item("diag_pedro_d_", 1, 4, "none", "none", "none", "none");
            items.Add(selected_item);

            selected_item = new Dialog_item("diag_pedro_exit_", 1, 2, "none", final_level, "none", "none");
            items.Add(selected_item);
        }
        else {
            //SHARED START
            selected_item = new Dialog_item("dpedro_intro_", 1, 10, "none", "none", "none", "none");
            selected_item.disapear_after_dialog();
            starting_dialog = selected_item;


            // With cidhotdogdemons set, this intro replaces the shared one as starting_dialog. Its
            // seventh talk line plays the give animation, cannot be skipped and lasts 2 seconds.
            if (root.get_event("cidhotdogdemons")) {
                selected_item = new Dialog_item("dpedro_introc_", 1, 16, "none", "none", "none", "none");
                selected_item.dialog_sequence[6].talk_animation = "give";
                selected_item.dialog_sequence[6].skip_able = false;
                selected_item.dialog_sequence[6].time = 2f;

                selected_item.disapear_after_dialog();
                starting_dialog = selected_item;
            }
                

            //II
            selected_item = new Dialog_item("dpedro_introb_", 1, 2, "none", "none", "none", "none");
            secondary_start_dialog = selected_item;

            //III
            //a
            selected_item = new Dialog_item("dpedro_a_", 1, 5, "none", "none", "none", "none");
            items.Add(selected_item);

            //b
            selected_item = new Dialog_item("dpedro_b_", 1, 5, "none", "none", "none", "none");
            selected_item.disapear_after_dialog();
            items.Add(selected_item);

            //c1
            selected_item = new Dialog_item("dpedro_b1_", 1, 5, "none", "none", "none", "b1");
            selected_item.disapear_after_dialog();
            items.Add(selected_item);

            //c2 ( gives Sick card )
            selected_item = new Dialog_item("dpedro_b2_", 1, 5, "none", "none", "none", "b2");
            selected_item.disapear_after_dialog();
            // The third talk line is the hand-over of hotdog_card, which start_dialog buffers for
            // this item.
            selected_item.dialog_sequence[2].talk_animation = "give";
            selected_item.dialog_sequence[2].skip_able = false;
            selected_item.dialog_sequence[2].time = 3f;
            items.Add(selected_item);

            //c3( gives Sausage)
            selected_item = new Dialog_item("dpedro_b3_", 1, 2, "none", "none", "none", "b3");
            selected_item.dialog_sequence[1].talk_animation = "give";
            selected_item.dialog_sequence[1].skip_able = false;
            selected_item.dialog_sequence[1].time = 3f;
            items.Add(selected_item);

            //c3-NO
            selected_item = new Dialog_item("dpedro_b3no_", 1, 4, "none", "none", "none", "b3no");
            // The refusal variant takes the giving item's title, dpedro_b3_1, so start_dialog's
            // check for that title also runs for it. The sausage test there keeps it from
            // buffering a second sausage.
            selected_item.title = "dpedro_b3_1";
            selected_item.dialog_sequence[0].dialog = "dpedro_b3_1";
            items.Add(selected_item);

            //exit
            selected_item = new Dialog_item("dpedro_exit_", 1, 2, "none", final_level, "none", "none");
            items.Add(selected_item);
        }

    }

    public override void start_dialog(Dialog_item _diag)
    {
        // The hot-dog intro always buffers a sausage, whether or not one is already held.
        if (_diag.title == "dpedro_introc_1") {
            
            item_give.sprite = sp_sausage;
            buffered_additem = "sausage";
        }

        if (_diag.title == "dpedro_b3_1" && root.get_item("sausage") == null)
        {
            item_give.sprite = sp_sausage;
            buffered_additem = "sausage";
        }

        if (_diag.title == "dpedro_b2_1")
        {
            item_give.sprite = sp_card;
            buffered_additem = "hotdog_card";
        }

        base.start_dialog(_diag);
    }


}
