/*
 * Drives the merchant's conversation and an item exchange. Other code calls
 * start_item_conversation with the item just handed over. That method makes this tree active with
 * input blocked, jumps to the items level, resets branches, enables every exchange branch except
 * that item's, and builds the choice UI. The first line picked after that goes through
 * start_dialog, which maps its title to an item id, stores it in buffer_item and shows that item's
 * sprite in sp_item. Once the cid_give_wlockID event exists, the conversation opens with an
 * alternative intro and that branch is enabled in place of branch "a".
 */
using UnityEngine;

public class merchant_dialogtree : Dialog_tree {

    //exchange glubbs-items
    public SpriteRenderer sp_item;

    /// <summary>
    /// One name used for both an event and a branch. start_conversation and check_branches_events
    /// test the event, and the e and d items are gated by the branch of the same name.
    /// </summary>
    private const string cid_give_wlockID = "cid_give_wlockID";

    /// <summary>
    /// Exchange branch names. They are also passed to get_item_sprite as inventory ids, so renaming
    /// one changes which sprite is looked up.
    /// </summary>
    private const string branch_ecto = "gost_ecto";
    private const string branch_mask = "ritual_mask";
    private const string branch_chess = "ouja_chess";
    private const string branch_voodo = "vudu_bear";

    /// <summary>
    /// Walked in start_item_conversation to open every exchange branch except the one for the item
    /// just received.
    /// </summary>
    private string[] item_branches = { branch_ecto, branch_mask, branch_chess, branch_voodo };

    private const string lvl_items = "items";





    /// <summary>
    /// Item id chosen in the last exchange, set by start_dialog from the chosen line's title.
    /// </summary>
    public string buffer_item;

    /// <summary>
    /// True only from start_item_conversation until the next start_dialog, so only the first line
    /// picked in an exchange sets buffer_item.
    /// </summary>
    private bool item_sequence;

    private Dialog_item id_starting_diag;




    public void start_item_conversation(string _last_item)
    {

        root.current_dialog_tree = this;
        root.Input_blocked = true;

        actual_level = lvl_items;
        reset_branches();

        item_sequence = true;

        for (int i = 0; i < item_branches.Length; i++)
        {

            // Example: with _last_item "ritual_mask", the ecto, chess and voodo branches open and
            // the mask line stays hidden.
            if (item_branches[i] != _last_item)
                set_branch(item_branches[i], true);
        }

        set_current_items();

        create_UI();

    }


    public override void start_conversation()
    {
        // starting_dialog is overwritten for good once the event exists; nothing here restores the
        // first intro.
        if (root.get_event(cid_give_wlockID))
        {
            starting_dialog = id_starting_diag;
        }
        base.start_conversation();
    }



    //OVERRIDE
    public override void Start()
    {

        base.Start();
    }

    public override void check_branches_events()
    {
        base.check_branches_events();
        if (root.get_event(cid_give_wlockID))
            set_branch(cid_give_wlockID, true);
        else
            set_branch("a", true);
    }

    public override void create_tree()
    {

        //I
        selected_item = new Dialog_item("merchant_intro_", 1, 12, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        starting_dialog = selected_item;

        //II
        selected_item = new Dialog_item("merchant_introb_", 1, 2, "none", "none", "none", "none");
        secondary_start_dialog = selected_item;


        //I
        selected_item = new Dialog_item("merchant_introc_", 1, 4, "none", "none", "none", "none");
        id_starting_diag = selected_item;

        //III
        //a
        selected_item = new Dialog_item("merchant_a_", 1, 5, "none", "none", "none", "a");
        items.Add(selected_item);

        //b
        selected_item = new Dialog_item("merchant_b_", 1, 5, "none", "none", "none", "none");
        items.Add(selected_item);

        //c
        selected_item = new Dialog_item("merchant_c_", 1, 4, "none", "none", "none", "none");
        items.Add(selected_item);

        //e
        selected_item = new Dialog_item("merchant_e_", 1, 5, "none", "none", "none", cid_give_wlockID);
        items.Add(selected_item);

        //d
        selected_item = new Dialog_item("merchant_d_", 1, 4, "none", "none", "none", cid_give_wlockID);
        items.Add(selected_item);

        //exit
        selected_item = new Dialog_item("merchant_exit_", 1, 2, "none", final_level, "none", "none");
        items.Add(selected_item);

  


        //ITEM REPLACEMENTS
        System.Collections.Generic.List<Talk_item> tl = new System.Collections.Generic.List<Talk_item>();
        tl.Add(new Talk_item("cid_wants_voodo", "talk", true, 5f));
        tl.Add(new Talk_item("vulture_man_exchangeans_1", "talk", true, 5f));
        tl.Add(new Talk_item("vulture_man_exchangeans_2", "talk", true, 5f));


        selected_item = new Dialog_item("cid_wants_voodo", lvl_items, final_level, tl, branch_voodo);
        items.Add(selected_item);

        selected_item = new Dialog_item("cid_wants_chess", lvl_items, final_level, tl, branch_chess);
        selected_item.dialog_sequence[0] = new Talk_item(selected_item.title, "talk", true, 5f);
        items.Add(selected_item);

        selected_item = new Dialog_item("cid_wants_mask", lvl_items, final_level, tl, branch_mask);
        selected_item.dialog_sequence[0] = new Talk_item(selected_item.title, "talk", true, 5f);
        items.Add(selected_item);

        selected_item = new Dialog_item("cid_wants_ecto", lvl_items, final_level, tl, branch_ecto);
        selected_item.dialog_sequence[0] = new Talk_item(selected_item.title, "talk", true, 5f);
        items.Add(selected_item);


    }




    public override void start_dialog(Dialog_item _diag)
    {

        if (item_sequence)
        {
            // The flag is cleared first so that later lines in the same exchange do not overwrite
            // the buffer.
            item_sequence = false;
            if (_diag.title == "cid_wants_voodo")
                buffer_item = branch_voodo;

            if (_diag.title == "cid_wants_chess")
                buffer_item = branch_chess;

            if (_diag.title == "cid_wants_mask")
                buffer_item = branch_mask;

            if (_diag.title == "cid_wants_ecto")
                buffer_item = branch_ecto;

            print("item buffered: " + buffer_item);

            sp_item.sprite = root.inventory.get_item_sprite(buffer_item, 1);
        }

        base.start_dialog(_diag);

    }

    public void reset_item_sprite()
    {
        sp_item.sprite = root.inventory.get_item_sprite("lucky_cat", 1);
    }



}
