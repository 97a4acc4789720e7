// dialog ids said by the item combinations (item_combination_manager)
public static class constDialog
{
    /// <summary>
    /// Each value spells its constant's name; changing the string changes the id passed on by every
    /// user of the constant, while renaming the constant alone leaves the id as it was.
    /// </summary>
    public const string cidtrap_cable_comb_hook = "cidtrap_cable_comb_hook";
    public const string clam_ink_item_feather = "clam_ink_item_feather";
    public const string combine_feather_and_agenda = "combine_feather_and_agenda";
    public const string combine_ink_and_agenda = "combine_ink_and_agenda";
    /// <summary>
    /// Numbered runs like this pair are separate ids, one constant each, counting up from 1.
    /// </summary>
    public const string combine_letter_and_rinopic_1 = "combine_letter_and_rinopic_1";
    public const string combine_letter_and_rinopic_2 = "combine_letter_and_rinopic_2";
    /// <summary>
    /// Three ids, _1 to _3.
    /// </summary>
    public const string combine_radio_and_control_1 = "combine_radio_and_control_1";
    public const string combine_radio_and_control_2 = "combine_radio_and_control_2";
    public const string combine_radio_and_control_3 = "combine_radio_and_control_3";
    /// <summary>
    /// Four ids, _1 to _4.
    /// </summary>
    public const string combine_swap_and_rustychain_1 = "combine_swap_and_rustychain_1";
    public const string combine_swap_and_rustychain_2 = "combine_swap_and_rustychain_2";
    public const string combine_swap_and_rustychain_3 = "combine_swap_and_rustychain_3";
    public const string combine_swap_and_rustychain_4 = "combine_swap_and_rustychain_4";
    public const string empty_glass_pill = "empty_glass_pill";
    /// <summary>
    /// This run counts from 0, so its four ids end at generic_no3.
    /// </summary>
    public const string generic_no0 = "generic_no0";
    public const string generic_no1 = "generic_no1";
    public const string generic_no2 = "generic_no2";
    public const string generic_no3 = "generic_no3";
    public const string glue_rino_pic_item = "glue_rino_pic_item";
    public const string glue_rino_pic_item_love = "glue_rino_pic_item_love";
    public const string item_glued_pic = "item_glued_pic";
    /// <summary>
    /// Three ids, b_1 to b_3.
    /// </summary>
    public const string mayors_agenda_movie_b_1 = "mayors_agenda_movie_b_1";
    public const string mayors_agenda_movie_b_2 = "mayors_agenda_movie_b_2";
    public const string mayors_agenda_movie_b_3 = "mayors_agenda_movie_b_3";
    public const string metal_horse_item_fish = "metal_horse_item_fish";
    public const string multy_screwdriver_empty_comb = "multy_screwdriver_empty_comb";
    public const string piece_of_bread_item_sausage = "piece_of_bread_item_sausage";
    public const string piece_of_bread_item_tongue = "piece_of_bread_item_tongue";
    /// <summary>
    /// Three numbered ids; potasium_deton_ruber_juice_comb after them shares the prefix but is not
    /// numbered.
    /// </summary>
    public const string potasium_deton_ruber_combine_1 = "potasium_deton_ruber_combine_1";
    public const string potasium_deton_ruber_combine_2 = "potasium_deton_ruber_combine_2";
    public const string potasium_deton_ruber_combine_3 = "potasium_deton_ruber_combine_3";
    public const string potasium_deton_ruber_juice_comb = "potasium_deton_ruber_juice_comb";
    public const string water_glass_pill = "water_glass_pill";
}
