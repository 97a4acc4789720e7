/*
 * Runs the imp's conversation and a cookie hand-over. set_coockie receives an inventory item id,
 * maps it to one of four flavour branches, switches the tree to the lvl_coockie level and makes
 * this tree the active one with input blocked. check_branches_events then enables every flavour
 * branch except the one just given. When the player picks a flavour line, start_dialog stores the
 * matching item id in buffered_coockie. end_conversation sees that buffer and, instead of closing
 * normally, plays the give and grab animations. get_coockie then adds the item and clears the
 * buffer, and half a second later coockie_end_comment shows a player monologue.
 */
using UnityEngine;

public class imp_DialogTree : Dialog_tree {


    /// <summary>
    /// Shows the cookie being handed over; end_conversation fills it with the buffered item's
    /// sprite from the inventory.
    /// </summary>
    public SpriteRenderer sp_coockie;
    /// <summary>
    /// Branch of the flavour most recently handed to the imp; check_branches_events disables it so
    /// that flavour is not offered back. It is empty when set_coockie got an unknown id.
    /// </summary>
    public string last_coockie;
    /// <summary>
    /// Monologue keys shown by coockie_end_comment once the hand-over is done.
    /// </summary>
    private string[] end_coockie_diag = new string[] { "imp_coockie_3", "imp_coockie_4", "imp_coockie_5", "imp_coockie_6" };


    /// <summary>
    /// Level and branch identifiers. The branch strings are given to the flavour items in
    /// create_tree, enabled in check_branches_events and compared in start_dialog, so all three
    /// places must use the same values.
    /// </summary>
    public string lvl_coockie="lvl_coockie";
    public string branch_choco = "branch_choco";
    public string branch_pistachio = "branch_pistachio";
    public string branch_vanilla = "branch_vanilla";
    public string branch_blue = "branch_blue";

    /// <summary>
    /// Item id waiting to be given. The literal "none" means nothing is pending, and
    /// end_conversation and get_coockie test for and reset that exact value.
    /// </summary>
    private string buffered_coockie = "none";


	/// <summary>
	/// Example: "coockie_pist" sets last_coockie to branch_pistachio, so on the next branch check
	/// the pistachio line is hidden and the other three show. An unrecognised id leaves
	/// last_coockie empty.
	/// </summary>
	public void set_coockie (string _c) {

        switch (_c) {
            case "coockie_vanil":
                last_coockie = branch_vanilla;
            break;
            case "coockie_pist":
                last_coockie = branch_pistachio;
            break;
            case "coockie_choc":
                last_coockie = branch_choco;
            break;
            case "coockie_blue":
                last_coockie = branch_blue;
            break;
            default:
                last_coockie = string.Empty;
            break;
        }

        // Jumping straight to lvl_coockie and registering this tree with input blocked puts the
        // flavour choices up without going through the normal conversation start.
        actual_level = lvl_coockie;
        root.current_dialog_tree = this;
        root.Input_blocked = true;

    }


    public override void Start()
    {
        base.Start();
    }


    public override void check_branches_events()
    {
        base.check_branches_events();
        // All four flavours are enabled first and the last one given is turned off afterwards;
        // doing it in the other order would re-enable it.
        set_branch(branch_choco, true);
        set_branch(branch_pistachio, true);
        set_branch(branch_vanilla, true);
        set_branch(branch_blue, true);
        set_branch( last_coockie,false);

        // Branch "f" opens only once the "rinobrokenstaff" event exists.
        if (root.get_event("rinobrokenstaff")) {
            set_branch("f", true);
        }

    }


    public override void create_tree()
    {

        //I
        selected_item = new Dialog_item("imp_intro_", 1, 19, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        starting_dialog = selected_item;
        //II
        selected_item = new Dialog_item("imp_introb_", 1, 1, "none", "none", "none", "none");
        secondary_start_dialog = selected_item;

        //III
        //a
        selected_item = new Dialog_item("imp_a_", 1, 6, "none", "none", "none", "none");
        items.Add(selected_item);

        //b
        selected_item = new Dialog_item("imp_b_", 1, 12, "none", "none", "none", "none");
        items.Add(selected_item);

        //c
        selected_item = new Dialog_item("imp_c_", 1, 10, "none", "none", "none", "none");
        items.Add(selected_item);

        //d
        selected_item = new Dialog_item("imp_d_", 1, 10, "none", "none", "none", "none");
        items.Add(selected_item);

        //e
        selected_item = new Dialog_item("imp_e_", 1, 2, "none", "e", "none", "none");
        items.Add(selected_item);  

        //e1
        selected_item = new Dialog_item("imp_e1_", 1, 6, "e", "none", "none", "none");
        items.Add(selected_item);  

        //e2
        selected_item = new Dialog_item("imp_e2_", 1, 9, "e", "none", "none", "none");
        items.Add(selected_item);

        //e3
        selected_item = new Dialog_item("imp_e3_", 1, 11, "e", "none", "none", "none");
        items.Add(selected_item);

        //f
        selected_item = new Dialog_item("imp_f_", 1, 6, "none", "none", "none", "f");
        items.Add(selected_item);

        //exit_e
        selected_item = new Dialog_item("imp_exit_", 1, 2, "e", final_level, "none", "none");
        items.Add(selected_item);

        //exit
        selected_item = new Dialog_item("imp_exit_", 1, 2, "none", final_level, "none", "none");
        items.Add(selected_item);
    
        //imp_chocolate_ x5
        selected_item = new Dialog_item("imp_chocolate_1", 1, 2, lvl_coockie, final_level, "imp_coockie_", branch_choco);
        selected_item.dialog_sequence[0] = new Talk_item("imp_chocolate_1", "talk", true, 5f);
        items.Add(selected_item);

        selected_item = new Dialog_item("imp_pistachio_1", 1, 2, lvl_coockie, final_level, "imp_coockie_", branch_pistachio);
        selected_item.dialog_sequence[0] = new Talk_item("imp_pistachio_1", "talk", true, 5f);
        items.Add(selected_item);

        selected_item = new Dialog_item("imp_vanilla_1", 1, 2, lvl_coockie, final_level, "imp_coockie_", branch_vanilla);
        selected_item.dialog_sequence[0] = new Talk_item("imp_vanilla_1", "talk", true, 5f);
        items.Add(selected_item);

        selected_item = new Dialog_item("imp_blueberry_1", 1, 2, lvl_coockie, final_level, "imp_coockie_", branch_blue);
        selected_item.dialog_sequence[0] = new Talk_item("imp_blueberry_1", "talk", true, 5f);
        items.Add(selected_item);

    }


    //OVERRIDE************************

    public override void start_dialog(Dialog_item _diag)
    {
        // Only the branch is compared, so any item on a flavour branch buffers that flavour's id;
        // items on other branches leave buffered_coockie unchanged.
        if (_diag.branch_name == branch_vanilla)
            buffered_coockie = "coockie_vanil";

        if (_diag.branch_name == branch_choco)
            buffered_coockie = "coockie_choc";

        if (_diag.branch_name == branch_blue)
            buffered_coockie = "coockie_blue";

        if (_diag.branch_name == branch_pistachio)
            buffered_coockie = "coockie_pist";


        base.start_dialog(_diag);
    }

    public override void end_conversation()
    {
        // With a cookie pending, the base end is skipped; get_coockie clears current_dialog_tree
        // itself instead.
        if (buffered_coockie != "none")
        {
            sp_coockie.sprite = root.inventory.get_item_sprite(buffered_coockie, 1);
            dialog_actor.body.SetBool("give",true);
            //player
            root.player_script.clean_character_actions();
            root.player_script.animate("grab");
            // The half-second delay lets the give and grab animations play before the item is
            // added.
            Invoke("get_coockie", 0.5f);
        }
        else {
            base.end_conversation();
        }
    }


    /// <summary>
    /// Resets both animations and adds the buffered item. It then clears the buffer so the next
    /// end_conversation takes the base path, and schedules the closing monologue.
    /// </summary>
    private void get_coockie () {
        dialog_actor.body.SetBool("give", false);
        //player
        root.player_script.animate("end_grab");
        root.add_item(buffered_coockie, 1, true);
        buffered_coockie = "none";
        root.current_dialog_tree = null;
        Invoke("coockie_end_comment", 0.5f);
        
    }

    private void coockie_end_comment () {
        root.create_player_monologe(end_coockie_diag, null);
    }









}
