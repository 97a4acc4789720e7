using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// This script defins all the items combination and the handling of the inventory item"deselecting" when taking a wrong dicition
/// when combining a item.
/// </summary>
public class item_combination_manager
{
    /// <summary>
    /// Sets if the item should be deselected after the wrong combination. used for items that are magical and special.
    /// </summary>
    bool deselect_after_wrong_combination;

    /// <summary>
    /// List all the item combinations.
    /// </summary>
    private List<item_combination> combinations = new List<item_combination>();

    /// <summary>
    /// This list defines specialized dialogs for a wrong combination.
    /// </summary>
    private List<string> special_dialog = new List<string>();

    /// <summary>
    /// The dialogs contents.
    /// </summary>
    private List<string[]> special_dialog_content = new List<string[]>();

    /// <summary>
    /// Is a collection of monologue that play when the combination fails a randomly.
    /// </summary>
    private string[] negatives = new string[] { constDialog.generic_no0, constDialog.generic_no1, constDialog.generic_no2, constDialog.generic_no3 };


    /// <summary>
    /// Initializes a new instance of the <see cref="T:item_combination_manager"/> class.
    /// </summary>
    public item_combination_manager()
    {
        item_combination combination;

        combination = new item_combination();
        combination.add_combination(constNames.development_key, constNames.development_chest);
        // Grants one of every name in itemsNames from index 2 onward.
        for (int i = 2; i < constNames.itemsNames.Length; i++)
        {
            combination.add_result(constNames.itemsNames[i], 1);
        }

        combinations.Add(combination);


        combination = new item_combination();
        combination.add_combination(constNames.multy_screwdriver_empty, constNames.screwdriver_bit);
        combination.add_result(constNames.screwdriver, 1);
        combination.add_voice(constDialog.multy_screwdriver_empty_comb);
        combination.sfx_combination = constNames.chain;
        combinations.Add(combination);

        // A combination with no result only plays its monologue. Both items stay in the inventory.
        combination = new item_combination();
        combination.add_combination(constNames.empty_glass, constNames.sleep_blist_inv);
        combination.add_voice(constDialog.empty_glass_pill);
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.water_glass, constNames.sleep_blist_inv);
        combination.add_result(constNames.pills_glass, 1);
        combination.add_voice(constDialog.water_glass_pill);
        combination.sfx_combination = constNames.FX_efervecente;
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.clam_ink, constNames.feather);
        combination.add_result(constNames.quill_and_ink, 1);
        combination.add_voice(constDialog.clam_ink_item_feather);
        combination.sfx_combination = constNames.bottle;
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.quill_and_ink, constNames.mayors_agenda);
        combination.add_result(constNames.modified_mayors_agenda, 1);
        combination.add_voice(new string[] { constDialog.mayors_agenda_movie_b_1, constDialog.mayors_agenda_movie_b_2, constDialog.mayors_agenda_movie_b_3 });
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.cane, constNames.cidtrap_cable);
        combination.add_result(constNames.cidtrap_cable_and_hook, 1);
        combination.add_voice(new string[] { constDialog.cidtrap_cable_comb_hook });
        combination.sfx_combination = constNames.chain;
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.llama_tongue, constNames.piece_of_bread);
        combination.add_result(constNames.tongue_sandwitch, 1);
        combination.add_voice(new string[] { constDialog.piece_of_bread_item_tongue });
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.piece_of_bread, constNames.sausage);
        combination.add_voice(new string[] { constDialog.piece_of_bread_item_sausage });
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.letter, constNames.glue_rino_pic);
        combination.add_result(constNames.rino_love_letter, 1);
        combination.add_voice(new string[] { constDialog.glue_rino_pic_item_love });
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.under_wanted_poster, constNames.glue_rino_pic);
        combination.add_voice(new string[] { constDialog.glue_rino_pic_item });
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.hammer, constNames.nails);
        combination.add_result(constNames.hammer_and_nails, 1);
        combination.sfx_combination = constNames.key;
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.remote, constNames.radio);
        combination.add_result(constNames.mod_remote, 1);
        combination.sfx_combination = constNames.chain;
        combination.add_voice(new string[] { constDialog.combine_radio_and_control_1, constDialog.combine_radio_and_control_2, constDialog.combine_radio_and_control_3 });
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.metal_horse, constNames.dead_fish);
        combination.add_result(constNames.worst_seahorse, 1);
        combination.sfx_combination = constNames.fart;
        combination.add_voice(new string[] { constDialog.metal_horse_item_fish });
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.potasium_deton, constNames.crab);
        combination.add_result(constNames.potasium_deton_ruber, 1);
        combination.sfx_combination = constNames.toy;
        combination.add_voice(new string[] { constDialog.potasium_deton_ruber_combine_1, constDialog.potasium_deton_ruber_combine_2, constDialog.potasium_deton_ruber_combine_3 });
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.potasium_deton, constNames.evil_juice_bottle);
        combination.add_result(constNames.potasium_deton_juice, 1);
        combination.sfx_combination = constNames.bottle;
        combination.add_voice(new string[] { constDialog.potasium_deton_ruber_combine_3 });
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.potasium_deton_juice, constNames.crab);
        combination.add_result(constNames.potasium_deton_ruber_juice, 1);
        combination.sfx_combination = constNames.toy;
        combination.add_voice(new string[] { constDialog.potasium_deton_ruber_juice_comb });
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.potasium_deton_ruber, constNames.evil_juice_bottle);
        combination.add_result(constNames.potasium_deton_ruber_juice, 1);
        combination.sfx_combination = constNames.bottle;
        combination.add_voice(new string[] { constDialog.potasium_deton_ruber_juice_comb });
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.soap, constNames.rusty_chain);
        combination.add_voice(new string[] { constDialog.combine_swap_and_rustychain_1, constDialog.combine_swap_and_rustychain_2, constDialog.combine_swap_and_rustychain_3, constDialog.combine_swap_and_rustychain_4 });
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.feather, constNames.mayors_agenda);
        combination.add_voice(new string[] { constDialog.combine_feather_and_agenda });
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.clam_ink, constNames.mayors_agenda);
        combination.add_voice(new string[] { constDialog.combine_ink_and_agenda });
        combinations.Add(combination);

        combination = new item_combination();
        combination.add_combination(constNames.letter, constNames.rino_pic);
        combination.add_voice(new string[] { constDialog.combine_letter_and_rinopic_1, constDialog.combine_letter_and_rinopic_2 });
        combinations.Add(combination);

        // Used when glue_rino_pic is the selected (first) item in a failed combination.
        add_special_dialog(constNames.glue_rino_pic, new string[] { constDialog.item_glued_pic });



    }

    #region SpecialDiaogs
    /// <summary>
    /// Adds a special dialog.
    /// </summary>
    /// <param name="_id">Identifier.</param>
    /// <param name="_content">Content.</param>
    public void add_special_dialog(string _id, string[] _content)
    {
        // special_dialog and special_dialog_content are parallel lists. For a duplicate id, the
        // first entry wins.
        special_dialog.Add(_id);
        special_dialog_content.Add(_content);
    }

    /// <summary>
    /// Checks in a list a item that has a wrong combination and a specialized dialog.
    /// </summary>
    /// <returns>a custom dialog or a randomly negative dialog.</returns>
    /// <param name="_id">The name of the item with the special dialog.</param>
    public string[] check_wrong_combination_special_dialog(string _id)
    {
        if (special_dialog.Contains(_id))
        {
            return special_dialog_content[special_dialog.IndexOf(_id)];
        }

        return choose_random_negative();
    }
    #endregion

    /// <summary>
    /// Try a combination between 2 items for ever combination in the definition above.
    /// </summary>
    /// <param name="_first">First.</param>
    /// <param name="_second">Second.</param>
    public void try_combination(string _first, string _second)
    {
        // Tries the selected item on the first side first. The swap below lets either item be the
        // one selected.
        if (combine(_first, _second))// chequea de ambos lados comenzando con el primero es con el segundo
        {
            return;
        }
        if (combine(_second, _first))// chequea de ambos lados comenzando con el segundo es con el primero
        {
            return;
        }

        // The special dialog is looked up by the selected item only.
        create_combination_monologue(check_wrong_combination_special_dialog(_first), deselect_after_wrong_combination);

        return;
    }

    /// <summary>
    /// Combine the specified _first and _second item and searches if any of the combination values includes both items.
    /// </summary>
    /// <returns><c>true</c>, if the combination values was found, a monologue will play and remove used items <c>false</c> otherwise.</returns>
    /// <param name="_first">First.</param>
    /// <param name="_second">Second.</param>
    private bool combine(string _first, string _second)
    {
        // The first matching combination in list order wins. Later entries that also match are
        // never reached.
        foreach (item_combination combinacion in combinations)
        {
            if (search_item(_first, combinacion.first_item) && search_item(_second, combinacion.second_item))
            {
                // Results are granted before the used items are removed.
                grant_item(combinacion);

                if (combinacion.sfx_combination != constNames.none)
                {
                    play_comb_sound(combinacion.sfx_combination);
                }

                // Only combinations with results consume the two items and trigger deselection and
                // the page check.
                if (combinacion.result_item != null && combinacion.result_item.Count > 0)
                {
                    // The arguments are passed in swapped order. Both items are removed, one unit
                    // each.
                    remove_used_items(_second, _first);
                    root.inventory.combination_succeded();
                }

                create_combination_monologue(combinacion.combination_voice, deselect_after_wrong_combination);

                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Plays the comb sounds.
    /// </summary>
    /// <param name="_str">String.</param>
	void play_comb_sound(string _str)
    {
        // Known keys map to stored clips. Any other value is handed to music_manager.play_sound as
        // it is.
        switch (_str)
        {
            case constNames.chain:
                music_manager.play_sound(root.Obj_repo.sfx_chain);
                break;
            case constNames.key:
                music_manager.play_sound(root.Obj_repo.sfx_key);
                break;
            case constNames.bottle:
                music_manager.play_sound(root.Obj_repo.sfx_bottle);
                break;
            case constNames.toy:
                music_manager.play_sound(root.Obj_repo.sfx_toy);
                break;
            case constNames.fart:
                music_manager.play_sound(root.Obj_repo.sfx_fart);
                break;
            default:
                music_manager.play_sound(_str);
                break;
        }
    }

    #region HANDLE ITEM
    /// <summary>
    /// Selects the negative monologue from the list.
    /// </summary>
    /// <returns>The random negative.</returns>
    private string[] choose_random_negative()
    {
        // Random.Range with int bounds excludes the upper bound, so the index is 0 to 3.
        return new string[1] { negatives[Random.Range(0, negatives.Length)] };
    }

    /// <summary>
    /// Check if a item exists in a list.
    /// </summary>
    /// <returns><c>true</c>, if item was found, <c>false</c> otherwise.</returns>
    /// <param name="_item">Item.</param>
    /// <param name="_list">List.</param>
    private bool search_item(string _item, List<string> _list)
    {
        return _list.IndexOf(_item) != -1;
    }

    /// <summary>
    /// Adds results items of the combination in the inventory.
    /// </summary>
    /// <param name="_combi">Combination.</param>
    private void grant_item(item_combination _combi)
    {
       
        // If the two lists differ in length, nothing is granted and no error is raised.
        if (_combi.result_item.Count == _combi.quantity_item.Count)
        {
            for (int i = 0; i < _combi.result_item.Count; i++)
            {
                root.add_item(_combi.result_item[i], _combi.quantity_item[i], true);
            }
        }

    }

    /// <summary>
    /// Removes the items used in the item combination.
    /// </summary>
    /// <param name="_first">First.</param>
    /// <param name="_second">Second.</param>
    private void remove_used_items(string _first, string _second)
    {
        root.remove_item(_first, 1);
        root.remove_item(_second, 1);
    }
    #endregion

    /// <summary>
    /// Creates the combination monologue.
    /// </summary>
    /// <param name="_diag">Diag.</param>
    /// <param name="_deselect">If set to <c>true</c> deselect.</param>
    private void create_combination_monologue(string[] _diag, bool _deselect = false)
    {
        // With a null or empty monologue nothing happens: no deselect and no input sleep. For
        // example, hammer and nails has no voice.
        if (_diag != null && _diag.Length > 0)
        {
            if (_deselect)
            {
                root.inventory.deselect_item();
            }

            root.create_player_monologe(_diag, constNames.none);
            // Skips one frame of inventory input so the click that started the monologue isn't
            // read again.
            root.inventory.examine_sleep_exeption();
        }
    }
}
