/*
 * Holds shared names and tuning numbers as compile-time constants: animation and action strings,
 * layer and tag names, inventory item ids, destinations, stored progress flags, speeds and
 * timings. Each const is inlined where it is used. That is why the arrays here can refer to
 * constants declared further down. The class also exposes public static arrays that are not
 * readonly: itemsNames, levelNames, voice_folders and cat_texts. It also has two methods that
 * build fresh arrays of animation names.
 */
using UnityEngine;

public static class constNames
{
	/// <summary>
	/// These take the values 4, 5 and 6, the same numbers as TALK_TALK_NOTES, TALK_READ_NOTES and
	/// TALK_CHECK_NOTES further down. An int with one of these values does not show which of the
	/// two sets it came from.
	/// </summary>
	public const int EMOTE_PARTY_HORN = 4;
	public const int EMOTE_BICI_HORN = 5;
	public const int EMOTE_BICI_HORN_END = 6;

    //IDIOMAS
    public const int DEFAULT_LANGUAGE=0;
    


    //ANIMATOR
    public const string talk_indx = "talk_indx";

    //ACTIONS
    public const string action_talk = "talk";
    /// <summary>
    /// action_use holds "grab", not "use". It is the same string as animation_use and GRAB, while
    /// USE further down is a separate "use" string.
    /// </summary>
    public const string action_use = "grab";
    public const string action_use_item = "use_item";
    public const string action_cant_use_item = "cant_use_item";
    public const string action_look = "look";
    /// <summary>
    /// action_walk and animation_walk are both "walk", and action_talk and animation_talk are both
    /// "talk". So these action and animation names compare equal as strings.
    /// </summary>
    public const string action_walk = "walk";

    //ANIMATIONS
    public const string animation_stand = "stand";
    public const string animation_walk = "walk";
	/// <summary>
	/// walking is the string "walking", which is not equal to animation_walk's "walk". Passing one
	/// where the other is expected will not match.
	/// </summary>
	public const string walking = "walking";
    public const string animation_use = "grab";
    public const string animation_end_use = "end_grab";
    public const string animation_talk = "talk";
    public const string animation_talk_notes = "talk_notes";
	public const string animation_talk_notes_read = "talk_notes_read";
	public const string animation_talk_notes_check = "talk_notes_check";

	//ANIMATOR PARAMS
	public const string door_animation_animate = "animate";
	/// <summary>
	/// door_animation_animate, open, closed and animator_trigger_go are used as Animator parameter
	/// names. Animator matches names by exact string, including case, so each value must match the
	/// controller.
	/// </summary>
	public const string door_animation_open = "open";
	public const string door_animation_closed = "closed";
	public const string animator_trigger_go = "go";

	//Direcciones
	public const string none = "none";

    /// <summary>
    /// other and none fill the first two slots of itemsNames, other at 0 and none at 1. none also
    /// fills slot 0 of levelNames.
    /// </summary>
    public const string other = "other";
    /// <summary>
    /// These direction values are capitalised: "Front", "Back", "Side" and "Side_back". "other" and
    /// "none" are lower case, so any exact string comparison has to keep each one's case.
    /// </summary>
    public const string front = "Front";
    public const string back = "Back";
    public const string side = "Side";
    public const string side_back = "Side_back";

	//LAYERS
	public const string LAYER_BACKGROUND = "BACKGROUND";
	public const string LAYER_GAME = "GAME";
	public const string LAYER_GAME_1 = "GAME_1";
    /// <summary>
    /// LAYER_HOTSPOT's value is lower case "hotspot", while the other layer values are upper case.
    /// </summary>
    public const string LAYER_HOTSPOT = "hotspot";
    
	//TAGS
    public const string TAG_PLAYER = "Player";

	//Acciones
	public const string USE = "use";
	public const string GRAB = "grab";
	public const string PUNCH = "punch";
    public const string LOOKAT = "lookat";
    public const string TALKTO = "talkto";
    public const string WITH = "with";
    public const string OPEN = "open";
    public const string REPAIR = "repair";
	public const string SEARCH = "search";
	public const string TURN_ON = "turn_on";
	public const string TURN_OFF = "turn_off";
	
	//Textos
	public const string cant_look = "cant_look";
	public const string cant_talk = "cant_talk";
	public const string cant_grab = "cant_grab";
    /// <summary>
    /// DESCRIPTION is the only text value here that begins with an underscore.
    /// </summary>
    public const string DESCRIPTION = "_desc";
    /// <summary>
    /// btn_examine_item_bh passes its own literal "exam" to get_localized_text and puts the result
    /// before an item's localized name. Changing this constant's value does not change that call.
    /// </summary>
    public const string exam = "exam";
	public const string door_left = "door_left";
	public const string door_right = "door_right";
	public const string generic_no = "generic_no";

	//recursos
	public const string RES_LOCATION_RUN_ANIMATOR = "cid_animators/cid_controller_run";

	//musica
	public const string MUSIC_VIGO = "music_basement";

	//maximo
	public const int MAX_TALK_INDX = 3;
	/// <summary>
	/// Talk indices run from MIN_TALK_INDX 1 to MAX_TALK_INDX 3. STOP_TALK_INDX 0 lies just below
	/// that range, so it never equals an index inside it.
	/// </summary>
	public const int MIN_TALK_INDX = 1;
	public const int STOP_TALK_INDX=0;
	public const int MAX_GENERIC_NO = 3;
	/// <summary>
	/// Text sizes span 80 to 130, a range of 50. If either bound is edited, MIN has to stay below
	/// MAX for the range to be valid.
	/// </summary>
	public const int MIN_SIZE_TEXT = 80;
	public const int MAX_SIZE_TEXT = 130;

	// EMOTES
	public const int EMOTE_WAKEUP = 0;
	public const int EMOTE_SHOW_NOTES = 1;
	public const int EMOTE_HIDE_NOTES = 2;
	public const int EMOTE_CHECK_NOTES = 3;
	/// <summary>
	/// The TALK_* values 4 to 6 carry on after the EMOTE_* values 0 to 3 declared just above.
	/// </summary>
	public const int TALK_TALK_NOTES = 4;
	public const int TALK_READ_NOTES = 5;
	public const int TALK_CHECK_NOTES = 6;
	/// <summary>
	/// 2, 10 and 8 are int literals; the compiler turns them into float constants.
	/// </summary>
	public const float DEFAULT_CAMERA_APROACH_SPEED_MULTYPILER = 2;
	public const float DEFAULT_CAMERA_ZOOM_SPEED = 10;
	/// <summary>
	/// DEFAULT_CID_WALK_SPEED and WALK_SPEED both hold 8 but are separate constants. Editing one
	/// leaves the other at 8.
	/// </summary>
	public const float DEFAULT_CID_WALK_SPEED = 8;
	
	public const float EMOTE_WAKEUP_TIME = 2f;
	public const float CHECK_NOTES_TIME = 1;
	public const float TIME_CID_GRAB_ANIMATION_TIME = 0.5F;
	public const float WALK_SPEED = 8.0F;
	/// <summary>
	/// RUN_SPEED 24 is three times WALK_SPEED 8. For example, 24 units at the running speed take 1
	/// unit of time, and the same distance at the walking speed takes 3.
	/// </summary>
	public const float RUN_SPEED = 24.0F;
	/// <summary>
	/// On Unity's 0 to 1 alpha scale, 0.8 means 80 percent opaque.
	/// </summary>
	public const float BTN_DIALOG_BACKGROUND_ALTERNATE_ALPHA = 0.8f;
	public const float BTN_DIALOG_MIN_MARGIN_MOBILE = 0.2f;
	
    /// <summary>
    /// Every item id from here down to ghost_book holds a value equal to its constant's name.
    /// Searching data for the string finds the same item as searching code for the name.
    /// </summary>
    public const string development_key = "development_key";
    public const string development_chest = "development_chest";
    public const string basement_key = "basement_key";
    public const string bath_key = "bath_key";
    public const string bycicle_horn = "bycicle_horn";
    public const string cane = "cane";
    public const string gears = "gears";
    public const string oiled_chain = "oiled_chain";
    public const string old_coat = "old_coat";
    public const string rusty_chain = "rusty_chain";
    public const string screwdriver = "screwdriver";
    public const string soap = "soap";
    public const string toilet_paper = "toilet_paper";
    public const string peanuts = "peanuts";
    public const string feather = "feather";
    public const string glue_solvent = "glue_solvent";
    public const string whiskey = "whiskey";
    public const string empty_glass = "empty_glass";
    public const string pills_glass = "pills_glass";
    public const string water_glass = "water_glass";
    public const string sleep_blist_inv = "sleep_blist_inv";
    public const string rabitfoot = "rabitfoot";
    public const string romkeys = "romkeys";
    public const string giant_chicken_leg = "giant_chicken_leg";
    public const string mongoose_wallet = "mongoose_wallet";
    public const string mongoose_wallet_empty = "mongoose_wallet_empty";
    public const string mayors_agenda = "mayors_agenda";
    public const string modified_mayors_agenda = "modified_mayors_agenda";
    public const string multy_screwdriver_empty = "multy_screwdriver_empty";
    public const string screwdriver_bit = "screwdriver_bit";
    public const string town_alley_sugar_cubes = "town_alley_sugar_cubes";
    public const string clam_ink = "clam_ink";
    public const string quill_and_ink = "quill_and_ink";
    public const string iron_rod = "iron_rod";
    public const string biology_book = "biology_book";
    public const string mushroom_spores = "mushroom_spores";
    public const string cidtrap_cable = "cidtrap_cable";
    public const string cidtrap_cable_and_hook = "cidtrap_cable_and_hook";
    public const string green_lizard_tail = "green_lizard_tail";
    public const string piranha_scales = "piranha_scales";
    public const string sausage = "sausage";
    public const string hotdog_card = "hotdog_card";
    public const string piece_of_bread = "piece_of_bread";
    public const string tongue_sandwitch = "tongue_sandwitch";
    public const string dice = "dice";
    public const string glas_of_beer = "glas_of_beer";
    public const string flash_of_diet_soda = "flash_of_diet_soda";
    public const string glas_fernet = "glas_fernet";
    public const string cafe_muerte = "cafe_muerte";
    public const string lot_of_money = "lot_of_money";
    public const string few_gold_coins = "few_gold_coins";
    public const string bowl_of_salt = "bowl_of_salt";
    public const string worm_sufle = "worm_sufle";
    public const string fly_hair = "fly_hair";
    public const string anti_guil_pills = "anti_guil_pills";
    public const string llama_tongue = "llama_tongue";
    public const string purple_lizz_tail = "purple_lizz_tail";
    public const string party_horn = "party_horn";
    public const string mush_fertilizer = "mush_fertilizer";
    public const string potasium_deton = "potasium_deton";
    /// <summary>
    /// The potasium_deton family has four ids. itemsNames lists potasium_deton and
    /// potasium_deton_ruber_juice, but not potasium_deton_ruber or potasium_deton_juice. Every
    /// other item id in this class is in that array.
    /// </summary>
    public const string potasium_deton_ruber = "potasium_deton_ruber";
    public const string potasium_deton_juice = "potasium_deton_juice";
    public const string potasium_deton_ruber_juice = "potasium_deton_ruber_juice";
    public const string surv_mag = "surv_mag";
    public const string disc_coupon = "disc_coupon";
    public const string gost_ecto = "gost_ecto";
    public const string under_wanted_poster = "under_wanted_poster";
    public const string glue_rino_pic = "glue_rino_pic";
    public const string rino_love_letter = "rino_love_letter";
    public const string evil_juice_bottle = "evil_juice_bottle";
    public const string rino_pic = "rino_pic";
    public const string dead_wild_boar_hair = "dead_wild_boar_hair";
    public const string card = "card";
    public const string sewer_water_glass = "sewer_water_glass";
    public const string letter = "letter";
    public const string plush_snake = "plush_snake";
    public const string nails = "nails";
    public const string vudu_bear = "vudu_bear";
    public const string ouja_chess = "ouja_chess";
    public const string ritual_mask = "ritual_mask";
    public const string lucky_cat = "lucky_cat";
    public const string coconut = "coconut";
    public const string radio = "radio";
    public const string crab = "crab";
    public const string rum = "rum";
    public const string coockie_choc = "coockie_choc";
    public const string coockie_pist = "coockie_pist";
    public const string coockie_vanil = "coockie_vanil";
    public const string coockie_blue = "coockie_blue";
    public const string metal_horse = "metal_horse";
    public const string worst_seahorse = "worst_seahorse";
    public const string diamond = "diamond";
    public const string hammer = "hammer";
	public const string hammer_and_nails = "hammer_and_nails";
    public const string dish_towe = "dish_towe";
    public const string dead_rat = "dead_rat";
    public const string carbonised_rat = "carbonised_rat";
	public const string under_gold_coins = "under_gold_coins";
	public const string item_ruby = "item_ruby";
	public const string gold_medal = "gold_medal";
	public const string cat_hairball = "cat_hairball";
	public const string ectoplasm = "ectoplasm";
	public const string walnut_pie = "walnut_pie";
	public const string bone = "bone";
	public const string remote = "remote";
	public const string vhs = "vhs";
	public const string tomatoe = "tomatoe";
	public const string dead_fish = "dead_fish";
	public const string paper_boat = "paper_boat";
	public const string letter_wit_glue = "letter_wit_glue";
	public const string empty_glass_long = "empty_glass_long";
	public const string mod_remote = "mod_remote";
	public const string ghost_book = "ghost_book";




    // ****************************** ASSETS *****************************
    public static string[] get_animations()
    {
        // Builds a new array { "grab", "talk" } on every call. A caller can change its copy
        // without affecting the copy any other caller receives.
        return new string[] { animation_use, action_talk };
    }

    public static string[] get_use_animations()
    {
        // Returns a fresh one-entry array { "grab" } on each call. Its one entry is also the first
        // entry of get_animations.
        return new string[] { animation_use };
    }
	
	/// <summary>
	/// Any code can replace this array or overwrite its entries at runtime, and the change is then
	/// seen by every reader. Slot 0 is other and slot 1 is none, and the items mostly follow their
	/// declaration order. multy_screwdriver_empty, screwdriver_bit and potasium_deton_ruber_juice
	/// sit at the end instead, so anything that stores a position in this array depends on that
	/// order staying fixed.
	/// </summary>
	public static string[] itemsNames= new string []
	{
		other, none, development_key, development_chest, basement_key, bath_key,
		bycicle_horn, cane, gears, oiled_chain,
		old_coat, rusty_chain, screwdriver, soap, toilet_paper,
		peanuts, feather, glue_solvent, whiskey, empty_glass, pills_glass,
		water_glass, sleep_blist_inv, rabitfoot, romkeys, giant_chicken_leg,
		mongoose_wallet, mongoose_wallet_empty, mayors_agenda,
		modified_mayors_agenda, town_alley_sugar_cubes,clam_ink, quill_and_ink, iron_rod,
		biology_book, mushroom_spores, cidtrap_cable, cidtrap_cable_and_hook,
		green_lizard_tail, piranha_scales, sausage, hotdog_card, piece_of_bread,
		tongue_sandwitch, dice, glas_of_beer, flash_of_diet_soda,
		glas_fernet, cafe_muerte, lot_of_money, few_gold_coins,
		bowl_of_salt, worm_sufle, fly_hair, anti_guil_pills, llama_tongue,
		purple_lizz_tail, party_horn, mush_fertilizer, potasium_deton,
		surv_mag, disc_coupon, gost_ecto, under_wanted_poster, glue_rino_pic, 
		rino_love_letter, evil_juice_bottle, rino_pic, dead_wild_boar_hair,
		card, sewer_water_glass, letter, plush_snake, nails, vudu_bear, ouja_chess,
		ritual_mask, lucky_cat, coconut, radio, crab, rum,
		coockie_choc, coockie_pist, coockie_vanil, coockie_blue,
		metal_horse, worst_seahorse, diamond, hammer, hammer_and_nails, dish_towe, dead_rat, carbonised_rat, under_gold_coins, item_ruby,
		gold_medal, cat_hairball, ectoplasm, walnut_pie, bone, remote, vhs, tomatoe,
		dead_fish, paper_boat, letter_wit_glue, empty_glass_long, mod_remote, ghost_book,
		multy_screwdriver_empty, screwdriver_bit, potasium_deton_ruber_juice
	};
	/// <summary>
	/// Holds 31 entries: none at 0, then 30 destinations in the order written. The destination
	/// constants it uses are declared below it, which compiles because they are const.
	/// destination_start resolves to "cid_castle_front_blocked", which sits at slot 6. Some
	/// destination constants are left out: destination_path_test, destination_spash_copy,
	/// destination_main, destination_intro_movie, destination_cid_bedroom_vigo,
	/// destination_basement_trapped, destination_dan_house and the seven part titles.
	/// </summary>
	public static string[] levelNames = new string[]
	{		
		none,
		destination_map_town, destination_cid_bedroom, destination_cid_hall, 
		destination_cid_bath, destination_cid_basement,
		destination_cid_castle_front_blocked, destination_cid_castle_front,
		destination_town_alley, destination_mayor_house, destination_mayor_office,
		destination_graveyard, destination_graveyard_bottom,
		destination_town_square, destination_town_front_tabern, destination_tabern,
		destination_cript, destination_mapinfra, destination_beach,
		destination_cave_jail, destination_cave_lavafall,
		destination_darkalberto_lair, destination_demonworld_portal,
		destination_dragon_contento, destination_evilcastle, destination_lavafall,
		destination_market, destination_sewers, destination_tresure_room,
		destination_library, destination_lab
	};
	
	/// <summary>
	/// Most destination values repeat the text after the destination_ prefix, but several do not.
	/// destination_path_test is "pathfinder_test", destination_spash_copy is "splash_copyright",
	/// destination_main is "main_menu" and destination_intro_movie is capitalised "Intro_movie".
	/// </summary>
	public const string destination_path_test = "pathfinder_test";
	public const string destination_spash_copy = "splash_copyright";
	public const string destination_main = "main_menu";
	public const string destination_map_town = "map_town";
	public const string destination_intro_movie = "Intro_movie";
	public const string destination_cid_bedroom = "cid_bedroom";
	public const string destination_cid_bedroom_vigo = "cid_bedroom_vigo";
	public const string destination_cid_hall = "cid_hall";
	public const string destination_cid_bath = "cid_bath";
	public const string destination_cid_basement = "cid_basement";
	public const string destination_cid_castle_front_blocked = "cid_castle_front_blocked";
	public const string destination_cid_castle_front = "cid_castle_front";
	public const string destination_town_alley = "town_alley";
	public const string destination_mayor_house = "mayor_house";
	public const string destination_mayor_office = "mayor_office";
	public const string destination_graveyard = "graveyard";
	public const string destination_graveyard_bottom = "graveyard_bottom";
	public const string destination_town_square = "town_square";
	public const string destination_town_front_tabern = "town_front_tabern";
	public const string destination_tabern = "tabern";
	public const string destination_cript = "cript";
	public const string destination_basement_trapped = "basement_trapped";
	public const string destination_dan_house = "dan_house";

	/// <summary>
	/// destination_mapinfra's value has an underscore, "map_infra", that its name lacks.
	/// </summary>
	public const string destination_mapinfra = "map_infra";
	public const string destination_beach = "beach";
	public const string destination_cave_jail = "cave_jail";
	public const string destination_cave_lavafall= "cave_lavafall";
	public const string destination_darkalberto_lair = "darkalberto_lair";
	public const string destination_demonworld_portal = "demonworld_portal";
	public const string destination_dragon_contento = "dragon_contento";
	public const string destination_evilcastle = "evilcastle";
	public const string destination_lavafall = "lavafall";
	public const string destination_market = "market";
	public const string destination_sewers = "sewers";

	/// <summary>
	/// The seven part titles follow the pattern "partN_title", from "part1_title" to "part7_title".
	/// </summary>
	public const string destination_part1 = "part1_title";
	public const string destination_part2 = "part2_title";
	public const string destination_part3 = "part3_title";
	public const string destination_part4 = "part4_title";
	public const string destination_part5 = "part5_title";
	public const string destination_part6 = "part6_title";
	public const string destination_part7 = "part7_title";


	/// <summary>
	/// destination_lab's value is "laboratory", not "lab".
	/// </summary>
	public const string destination_lab = "laboratory";
	public const string destination_library = "library";
	public const string destination_tresure_room = "tresure_room";


	/// <summary>
	/// The ending names here carry no destination_ prefix, and none of them appears in itemsNames
	/// or levelNames.
	/// </summary>
	public const string evilcastle_explosion = "evilcastle_explosion";

	public const string vitro_ending = "vitro_ending";

	public const string tabern_ending = "tabern_ending";

	public const string basement_ending = "basement_ending";
    public const string arcade_ending = "arcade_ending";

    //DIFICULTIES
    public const string dialog = "dialog_check";
    public const string difficulty = "difficulty";

    //player_preferences
    public const string destination_start = destination_cid_castle_front_blocked;

    /// <summary>
    /// These three key strings are where voice language, text language and subtitles are stored.
    /// Renaming a constant is harmless, but changing its value stops lookups from matching anything
    /// saved under the old string.
    /// </summary>
    public  const string player_pref_voice = "voice_language";
    public  const string player_pref_text = "text_language";
    public  const string player_pref_subtitles = "subtitles";


    //LANGUAGES
    public  const int lang_max= 6;
    /// <summary>
    /// Holds two folder names: "voice" at 0, which DEFAULT_LANGUAGE 0 selects, and "russian" at 1.
    /// Indexing it with 2 or more throws IndexOutOfRangeException, while lang_max is 6.
    /// </summary>
    public static string[] voice_folders = new string[] { "voice", "russian"};

    //PLAYERPREFERENCES
    public const string grab_gears_cid_castle_dorm = "grab_gears_cid_castle_dorm";
    public const string trapdoor_lever_first_use = "trapdoor_lever_first_use";
    public const string trapdoor_fixed = "trapdoor_fixed";
    public const string dan_trapped = "dan_trapped";
    public const string dan_explains_plan = "dan_explains_plan";

    public const string act1 = "act1";
    public const string act2="act2";
    public const string act3="act3";

	/// <summary>
	/// From here on, many flag values are shortened strings that do not follow their constant's
	/// spelling. For example, cid_pay_giovani holds "cidpaygio" and event_card holds "impcard". To
	/// find a flag's users, search for the constant name and the value separately.
	/// </summary>
	public const string cid_knows_about_walrus_key = "cidwalkeyknow";
	public const string cid_dontneedbones = "cidnoneedbones";
	public const string cid_footprints = "cidfootprints";
	public const string cid_soap_ramp = "cidsoapramp";
	public const string pieraptor = "pierap";
	public const string mangoose_slips = "mangslips";
	public const string cid_mod_agenda = "agendamod";
	public const string agenda_fell = "agendafell";
	public const string cid_can_enter_mayors_office="cidcanentermoffice";
	public const string event_foxy_leaves = "foxyleaves3keys";
	public const string cid_shows_rabitfoot = "rabitfootshow";
	public const string cid_shows_wallet = "walletshow";
	public const string cursedtrophy = "cursedtrophy";
	public const string cid_used_sugarcubes = "cidusesugarcubes";
	public const string cid_know_mint = "cidknowmint";
	public const string matine_eats_toiletpaper = "meattoiletp";
	public const string cid_knows_about_ink = "cidknowink";
	public const string cid_gets_ink = "cidgetsink";
	public const string broken_compmec = "broken_compmec";
	public const string cid_escapes_basement = "cidescapesbase";
	public const string cid_knows_threedemons = "cid3demnames";
	public const string cid_knows_goodstuff = "cidgstuff";
	public const string cid_give_hotdogcard_to_demons = "cidhotdogdemons";
	public const string cid_win_dice = "cidwindice";
	public const string cid_pay_giovani ="cidpaygio";
	public const string cid_knows_romeros_cript="cidknowromerocript";
	public const string cid_knows_cafe = "cidknowcafe";
	public const string cid_completes_cafe = "cidcompcafe";
	public const string cid_give_fscales = "cidgivefishscales";
	public const string cid_give_hat = "cidgivehat";
	public const string cid_give_pillsAG = "cidgivepillsag";
	public const string cid_give_tomato="cidgivetomato";
	public const string fly_in_love="flyinlove";
	public const string bob_give_boat="bobgiveboat";
	public const string vm_give_tomato="vm_give_tomato";
	public const string chest_delivered = "chestgrave";
	public const string wal_awake = "walawake";
	public const string mang_fixed = "mangfixedleg";
	public const string cid_give_fernet_pig="gfernetpig";
	public const string cid_give_sufle_pig="gsuflepig";
	public const string cid_give_sandwitch_pig="gsandwitchpig";
	public const string cid_give_flyhair="cid_give_flyhair";
	public const string cid_give_pliz="cid_give_pliz";
	public const string cid_give_salt="cid_give_salt";
	public const string holehooked="holehooked";
	public const string cid_know_ghost_ritual="cid_know_ghost_ritual";
	public const string cid_awakes_explorer_ghost = "cid_awakes_explorer_ghost";
	public const string cid_ofer_dead_explorer1="cid_ofer_dead_explorer1";
	public const string cid_ofer_dead_explorer2="cid_ofer_dead_explorer2";
	public const string cid_ofer_dead_explorer3="cid_ofer_dead_explorer3";

	public const string cid_knows_vhs = "cid_knows_vhs";
	public const string cid_give_discount = "cid_give_discount";
	public const string cid_gets_discount = "cid_gets_discount";
	public const string cid_buy_VHS = "cid_buy_VHS";

	public const string cid_give_wlockID = "cid_give_wlockID";
	public const string cid_has_freedrinks = "cid_has_freedrinks";
	public const string out_of_dimonds = "out_of_dimonds";
	public const string mang_throws_rat = "mang_throws_rat";
	public const string event_card = "impcard";

	public const string mutagen_with_ectoplasm = "mutagen_with_ectoplasm";
	public const string evilcastle_laser_ready = "evilcastle_laser_ready";
	public const string city_fire_enabled = "city_fire_enabled";

	public const string ch2_end_movie="ch2_end_movie";

	public const string event_cat_mode="event_cat_mode";
	/// <summary>
	/// ROM_PARTY is the only private member of the class, so code outside this class cannot refer
	/// to it.
	/// </summary>
	private const string ROM_PARTY = "Romeros_party";

	//*****TROPHIES ********
	//FINAL
	public const string achv_end_game="achv_end_game";

	//PRELUDE
	public const string achv_end_prelude="achv_end_prelude";

	//CH1
	public const string achv_end_ch1="achv_end_ch1";

	//CH2
	public const string achv_end_ch2="achv_end_ch2";

	//CH3
	public const string achv_end_ch3="achv_end_ch3";

	//INTERLUDE_DOOR
	public const string achv_end_interlude_door="achv_end_interlude_door";

	//INTERLUDE_BASEMENT
	public const string achv_end_interlude_basement="achv_end_interlude_basement";

	/// <summary>
	/// cat_mode_event holds "cat_mode_event" and event_cat_mode holds "event_cat_mode". They are
	/// different strings and never compare equal.
	/// </summary>
	public const string cat_mode_event="cat_mode_event";

    //CAT MODE
    public const string cat_voice_path="cat_voice/cat_";
    /// <summary>
    /// Holds four entries, indices 0 to 3. Like the other arrays here it is public static and not
    /// readonly, so its entries can be changed at runtime.
    /// </summary>
    public static string[] cat_texts=new string[]{"Meawww!", "MEAWWWW!", "MEEAWWW!", "MeeeaWW!"};
    public const int cat_voice_max=2;

    //COMBINATION SOUNDS (item_combination_manager.play_comb_sound)
    public const string chain = "chain";
    public const string key = "key";
    public const string bottle = "bottle";
    public const string toy = "toy";
    public const string fart = "fart";
    /// <summary>
    /// FX_efervecente is the only value among these sound names that uses upper case letters.
    /// </summary>
    public const string FX_efervecente = "FX_efervecente";

}
