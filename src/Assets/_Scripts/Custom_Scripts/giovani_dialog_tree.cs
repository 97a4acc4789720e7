/*
 * Builds a bar character's conversation, which changes with act and payment events, and gives the
 * player items through values buffered until the next branch check. start_dialog matches the
 * chosen dialog's title, changes the sprite in sp_item, and stores an item to give, a
 * glass-removal flag and a player animation. check_branches_events applies these in order: it
 * animates the player, removes glasses, adds the item, and then sets branches. It sets the nopay
 * branch, or when paid sets pay plus one of glass, noglass or no_more_drinks. The giovact2_d1_1
 * dialog bypasses base.start_dialog and builds its lines from the delivery events that are still
 * unset.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class giovani_dialog_tree : Dialog_tree {

    public SpriteRenderer sp_item;
    public Sprite spr_salt;
    public Sprite spr_fernet;
    public Sprite spr_beer;
    public Sprite spr_soda;
    /// <summary>
    /// Set by start_dialog for the three drink dialogs, and reset by remove_glasses on every branch
    /// check.
    /// </summary>
    bool buffered_remove_glass = false;
    public Animator anim;

    //Branches
    private string branch_nopay = "branchnopay";
    private string branch_pay = "bpay";
    private string branch_noglass = "noglass";
    private string branch_glass = "glass";
    private string branch_cafe = "branch_cafe";
    private string branch_no_more_drinks = "branch_no_more_drinks";

    /// <summary>
    /// "none" means nothing is waiting to be given. check_branches_events resets it to "none" after
    /// the item is added.
    /// </summary>
    private string buffered_item = "none";
    private string buffered_animation = "none";

    /// <summary>
    /// These three item names are both tested by check_glasses and removed by remove_glasses. They
    /// are also the names buffered by the c2a, c2b and c2c dialogs.
    /// </summary>
    private string[] glas_kinds = new string[3] { "glas_fernet", "glas_of_beer", "flash_of_diet_soda" };

    public giovani_dialog_tree() {
    }

    public override void Start() {
        base.Start();
    }
    //Arbol de diálogos definidos con los parámetros
    public override void create_tree() {
        tree_act1();
    }

    public override void check_branches_events() {
        // The order matters: glasses are removed before the buffered item is added. For example,
        // after giovact2_c2b_1, remove_glasses deletes every glass the player holds and then
        // glas_of_beer is added, so the new glass survives.
        animate_player();
        remove_glasses();
        if (buffered_item != "none") {
            root.add_item(buffered_item, 1, true);
            buffered_item = "none";
        }
        base.check_branches_events();
        //On cid paid
        if (root.get_event("cidpaygio")) {
            set_branch(branch_pay, true);
            //Phase b 
            if (!root.get_event("gfernetpig")) {
                if (check_glasses()) {
                    set_branch(branch_glass, true);
                } else {
                    //No a despedido el vaso y es excluyente
                    set_branch(branch_noglass, true);
                }
            } else {
                //Hay otros dialogos
                set_branch(branch_no_more_drinks, true);
            }

        } else {
            //No ha pagado
            set_branch(branch_nopay, true);
        }
        // The cafe branch needs giovact2_d_1 to be recorded and cidcompcafe to be unset.
        if (root.get_event("giovact2_d_1") && !root.get_event("cidcompcafe")) {
            set_branch(branch_cafe, true);
        }
    }

    /// <summary>
    /// Returns true as soon as any one of the three glasses is found in the inventory. Returns
    /// false if none is held.
    /// </summary>
    private bool check_glasses() {
        for (int i = 0; i < glas_kinds.Length; i++) {
            if (root.get_item(glas_kinds[i]) != null) {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// The flag is cleared whether or not it was set, so one start_dialog triggers at most one
    /// removal.
    /// </summary>
    private void remove_glasses() {
        if (buffered_remove_glass) {
            for (int i = 0; i < glas_kinds.Length; i++) {
                root.remove_item(glas_kinds[i]);
            }
        }
        buffered_remove_glass = false;
    }
    private void tree_act1() {

        // The list di is shared by the act 1 items and cleared before each one is filled.
        List<Talk_item> di = new List<Talk_item>();
        //Start conversation with the glass
        di.Add(new Talk_item("diag_giovanich1_intro_1", "talk"));
        di.Add(new Talk_item("diag_giovanich1_intro_2", "talk"));
        selected_item = new Dialog_item("diag_giovanich1_intro_1", "none", "none", di, "none");
        starting_dialog = selected_item;
        //A
        di.Clear();
        di.Add(new Talk_item("diag_gioch1_a_1", "talk"));
        di.Add(new Talk_item("diag_gioch1_a_2", "talk"));
        di.Add(new Talk_item("diag_gioch1_a_3", "talk"));
        selected_item = new Dialog_item("diag_gioch1_a_1", "none", "none", di, "none");
        // Items A and D are left out once act2 is set. Because this check runs while the tree is
        // built, an event set later does not change the tree that already exists.
        if (!root.get_event("act2"))
            items.Add(selected_item);
        //B
        di.Clear();
        di.Add(new Talk_item("diag_gioch1_b_1", "talk"));
        di.Add(new Talk_item("diag_gioch1_b_2", "talk"));
        di.Add(new Talk_item("diag_gioch1_b_3", "talk"));
        di.Add(new Talk_item("diag_gioch1_b_4", "talk"));
        di.Add(new Talk_item("diag_gioch1_b_5", "talk"));
        di.Add(new Talk_item("diag_gioch1_b_6", "talk"));
        selected_item = new Dialog_item("diag_gioch1_b_1", "none", "none", di, branch_nopay);
        items.Add(selected_item);
        //C
        di.Clear();
        di.Add(new Talk_item("diag_gioch1_c_1", "talk"));
        di.Add(new Talk_item("diag_gioch1_c_2", "talk"));
        selected_item = new Dialog_item("diag_gioch1_c_1", "none", "none", di, branch_nopay);
        items.Add(selected_item);
        //D
        di.Clear();
        di.Add(new Talk_item("diag_gioch1_d_1", "talk"));
        di.Add(new Talk_item("diag_gioch1_d_2", "talk"));
        di.Add(new Talk_item("diag_gioch1_d_3", "talk"));
        selected_item = new Dialog_item("diag_gioch1_d_1", "none", "none", di, "none");
        if (!root.get_event("act2"))
            items.Add(selected_item);

        //ACTO 2
        if (root.get_event("act2")) {

            //A
            selected_item = new Dialog_item("giovact2_a_", 1, 2, "none", "none", "none", "none");
            items.Add(selected_item);
            //B
            selected_item = new Dialog_item("giovact2_b_", 1, 9, "none", "none", "none", "none");
            items.Add(selected_item);
            //C
            selected_item = new Dialog_item("giovact2_c_", 1, 2, "none", "c", "none", branch_pay);
            items.Add(selected_item);
            //C1
            selected_item = new Dialog_item("giovact2_c1_", 1, 2, "c", "c1", "none", branch_pay);
            items.Add(selected_item);
            //C2 Diálogo presentación de copas
            selected_item = new Dialog_item("giovact2_c2_", 1, 3, "c", "c2", "none", branch_noglass);
            items.Add(selected_item);
            //C2 Linea piglegria y caja de copas
            selected_item = new Dialog_item("giovact2_c2_1", 1, 4, "c", "c2", "giovact2_c2_glass_", branch_glass);
            selected_item.dialog_sequence[0] = new Talk_item("giovact2_c2_1", "talk");
            selected_item.dialog_sequence[1] = new Talk_item("giovact2_c2_glass_1", "talk");
            selected_item.dialog_sequence[2] = new Talk_item("giovact2_c2_glass_2", "talk");
            selected_item.dialog_sequence[3] = new Talk_item("giovact2_c2_glass_3", "talk");
            items.Add(selected_item);
            //Diálogos progresivos (uso de robados)
            selected_item = new Dialog_item("giovact2_c2_1", 1, 1, "c", final_level, "giovact2_c2_", branch_no_more_drinks);
            selected_item.dialog_sequence.Add(new Talk_item("giovact2_c2_glass_1", "talk"));
            selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1g_q_1", "talk"));
            selected_item.dialog_sequence.Add(new Talk_item("giovact2_c2_glass_3", "talk"));
            selected_item.dialog_sequence.Add(new Talk_item("paulo_sewerglass_4", "talk"));
            items.Add(selected_item);
            //Diálogos proporcionar pescado
            selected_item = new Dialog_item("giovact2_c1a_", 1, 2, "c1", "none", "none", branch_pay);
            items.Add(selected_item);
            //Diálogos proporcionar berenjena
            selected_item = new Dialog_item("giovact2_c1b_", 1, 2, "c1", "none", "none", branch_pay);
            items.Add(selected_item);
            //Diálogos proporcionar chile
            selected_item = new Dialog_item("giovact2_c1c_", 1, 2, "c1", "none", "none", branch_pay);
            items.Add(selected_item);
            //Diálogos proporcionar Queso
            selected_item = new Dialog_item("giovact2_c1d_", 1, 2, "c1", "none", "none", branch_pay);
            items.Add(selected_item);
            //Diálogos proporcionar salt
            selected_item = new Dialog_item("giovact2_c1f_", 1, 6, "c1", "none", "none", branch_pay);
            // The second line of the salt dialog plays "drink", and the item is marked to
            // disappear after it is used.
            selected_item.dialog_sequence[1].talk_animation = "drink";
            selected_item.disapear_after_dialog();
            items.Add(selected_item);
            //Fin proporcionar productos
            selected_item = new Dialog_item("giovact2_c1e_", 1, 11, "c1", "none", "none", branch_pay);
            items.Add(selected_item);
            //Proporcionar Fernet
            selected_item = new Dialog_item("giovact2_c2a_", 1, 2, "c2", "none", "none", branch_pay);
            // The three drink items (c2a, c2b, c2c) each replace their second line with the same
            // shared response and a "drink" animation.
            selected_item.dialog_sequence[1] = new Talk_item("giovact2_c2_drinks_resp", "drink");
            items.Add(selected_item);
            //Proporcionar Cerveza
            selected_item = new Dialog_item("giovact2_c2b_", 1, 2, "c2", "none", "none", branch_pay);
            selected_item.dialog_sequence[1] = new Talk_item("giovact2_c2_drinks_resp", "drink");
            items.Add(selected_item);
            //Proporcionar Soda
            selected_item = new Dialog_item("giovact2_c2c_", 1, 2, "c2", "none", "none", branch_pay);
            selected_item.dialog_sequence[1] = new Talk_item("giovact2_c2_drinks_resp", "drink");
            items.Add(selected_item);

            // The D items are only built if cidknowromerocript is already set when the tree is
            // created.
            if (root.get_event("cidknowromerocript")) {
                //Acto 2
                //D
                selected_item = new Dialog_item("giovact2_d_", 1, 2, "none", "none", "none", branch_nopay);
                // The unpaid version of D keeps the first line and replaces the second with a
                // refusal key.
                selected_item.dialog_sequence[1] = new Talk_item("giovact2_dno_2", "talk");
                items.Add(selected_item);
                //D
                selected_item = new Dialog_item("giovact2_d_", 1, 19, "none", "none", "none", branch_pay);
                selected_item.disapear_after_dialog();
                selected_item.event_name = "cidknowcafe";
                // Inserting at index 12 in the 19 generated lines makes 20. This item records
                // cidknowcafe, and the d1 item further down depends on the cafe branch.
                selected_item.dialog_sequence.Insert(12, new Talk_item("cafe_muerte_desc_2", "talk"));
                items.Add(selected_item);
                //D1 diag kind of trash in niko
                selected_item = new Dialog_item("giovact2_d1_", 1, 2, "none", "none", "none", branch_cafe);
                items.Add(selected_item);                
            }
        }

        di.Clear();
        di.Add(new Talk_item("diag_gioch1_e_1", "talk"));
        di.Add(new Talk_item("diag_gioch1_e_2", "talk"));
        // The exit is created through create_exit_link instead of being added to items.
        create_exit_link("diag_gioch1_e_1", di);
    }

    public override void start_dialog(Dialog_item _diag) {
        // These titles are the tree_act1 prefixes with "1" appended. A changed prefix there must
        // be changed here too, or the sprite and the item gift will not happen.
        if (_diag.title == "giovact2_c1f_1") {
            sp_item.sprite = spr_salt;
            buffered_item = "bowl_of_salt";
            buffered_animation = "grab";
        }
        if (_diag.title == "giovact2_c2a_1") {
            sp_item.sprite = spr_fernet;
            buffered_item = "glas_fernet";
            buffered_remove_glass = true;
            buffered_animation = "grab";
        }
        if (_diag.title == "giovact2_c2b_1") {
            sp_item.sprite = spr_beer;
            buffered_item = "glas_of_beer";
            buffered_remove_glass = true;
            buffered_animation = "grab";
        }
        if (_diag.title == "giovact2_c2c_1") {
            sp_item.sprite = spr_soda;
            buffered_item = "flash_of_diet_soda";
            buffered_remove_glass = true;
            buffered_animation = "grab";
        }
        // This matches on the second line, not the title. Both the glass-branch item and the
        // no_more_drinks item have giovact2_c2_glass_1 at index 1, so both make the player play
        // "grab".
        if (_diag.dialog_sequence[1].dialog == "giovact2_c2_glass_1") {
            buffered_animation = "grab";
        }

        if (_diag.title != "giovact2_d1_1") {
            base.start_dialog(_diag);
        } else {
            //Build sentence about missing items in the inventory
            int start = 0;
            List<Talk_item> tIte = new List<Talk_item>();
            //first part
            tIte.Add(new Talk_item("giovact2_d1_1", "talk"));
            tIte.Add(new Talk_item("cafe_muerte_desc_2", "talk"));
            tIte.Add(new Talk_item("giovact2_d1_2", "talk"));
            // start is 3, the count before any missing-delivery lines are added. Traced: with all
            // four events unset, Count is 7, and since 3 != 6, d1_6 is inserted before d1_7. With
            // exactly one unset, Count is 4, and 3 == 3, so nothing is inserted. With none unset,
            // Count is 3, and 3 != 2, so d1_6 goes in before d1_2.
            start = tIte.Count;
            if (!root.get_event("cidgivetomato")) {
                tIte.Add(new Talk_item("giovact2_d1_3", "talk"));
            }
            if (!root.get_event("cidgivefishscales")) {
                tIte.Add(new Talk_item("giovact2_d1_4", "talk"));
            }
            if (!root.get_event("cidgivepillsag")) {
                tIte.Add(new Talk_item("giovact2_d1_5", "talk"));
            }
            if (!root.get_event("cidgivehat")) {
                tIte.Add(new Talk_item("giovact2_d1_7", "talk"));
            }
            //Only if item has missed
            if (start != (tIte.Count - 1))
                tIte.Insert(tIte.Count - 1, new Talk_item("giovact2_d1_6", "talk"));
            // The built list goes straight to text_manager, so base.start_dialog is not called for
            // this dialog.
            root.text_manager.set_conversation(tIte);
        }
    }

    private void animate_player() {
        if (buffered_animation != "none") {
            // Current player actions are cleared first so the buffered animation is not
            // overridden. It plays once, and the buffer is reset.
            root.player_script.clean_character_actions();
            root.player_script.animate(buffered_animation);
            // Invoke finds the method by its name, and the animation ends half a second later.
            Invoke("end_animate_player", 0.5f);
            buffered_animation = "none";
        }
    }

    /// <summary>
    /// Clears the "item" flag on this object's animator and sends the player "end_grab".
    /// </summary>
    private void end_animate_player() {
        anim.SetBool("item", false);
        root.player_script.animate("end_grab");
    }
} //ENd class
