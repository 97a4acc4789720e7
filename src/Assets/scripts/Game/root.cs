/*
 * Acts as the game's static hub: scene scripts register themselves in its static fields, and
 * gameplay code calls its static methods for inventory, events, variables, localization, dialogs,
 * music, saving and scene changes, most of which forward to saveload_bh's current slot. Start
 * prepares localization, resolutions and six empty save slots, loads saves, preferences and
 * achievements, then opens the first scene. A scene change either hands the name to
 * screen_fader.end_scene or calls confirm_scene_change, which loads through a coroutine on the
 * instance set in Awake and ends with select_music and start_scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using Firebase;
using Firebase.Analytics;
using System;
using Firebase.Extensions;

public class root : MonoBehaviour
{
    // needed to be on another scene
    public static Control_Player_Input        player_input_controller;
    public static camera_movement             main_camera_script;
    public static Game_Character              player_script;
    public static floating_text_manager       text_manager;
    public static Inventory_bh                inventory;
    public static set_ui_container            game_ui;
    public static screen_fade_bh              screen_fader;
    public static Mouse_pointer_bh            mouse_pointer;
    public static Interactable_object         last_interactable_Object_over;
    public static Interactable_object         buffered_interactable;
    public static Dialog_tree                 current_dialog_tree;
    public static achievements_listener       achiev_listener;
    /// <summary>
    /// Time.time in whole seconds at the last save; save_game adds the difference to the slot's
    /// play time and resets this value.
    /// </summary>
    public static int                         time_start_sesion;
    public static Obj_repository              Obj_repo;

    /// <summary>
    /// Set in Awake; try_auto_save and confirm_scene_change need it to run Invoke and coroutines
    /// from static code.
    /// </summary>
    private static root instance;
    private static List<Talk_item> talk_items;
    public  static Dictionary<string, int> languages = new Dictionary<string, int>();
    //store all starting dialog line for each level, necessary when changing scene
    public static Dictionary<string, Italkable>   scene_actors = new Dictionary<string, Italkable>();
    public static int language_selected = 0;
    public static int voice_selected = 0;
    public static Idirectable            current_cutscene_director;
    public static bool                  subtitles_on = true;
    public static bool                  cat_mode = false;
    public static bool                  arcade_mode = false;
    public static bool                  mobile = false;
    /// <summary>
    /// Filled by scene hotspots; show_hotspots and hide_hotspots walk it, and change_scene with
    /// _clean_level replaces it with an empty list.
    /// </summary>
    public static List<Hotspot_fade_in_and_out> hotspot_list = new List<Hotspot_fade_in_and_out>();
    /// <summary>
    /// Spawn point name; exit_game and finish_game reset it to "none".
    /// </summary>
    public static string player_spawn = "none";
    public static string[] buffered_start_dialog = null;
    public static Color player_text_color = Color.yellow;
    public static Color global_ligth = Color.white;
    public static bool set_player_position_load = false;
    public static bool demo_version = false; 
    public static bool prevent_music_change; // if true, it can be only changed from script
    public static bool try_to_save = false; // after talked if true save game

    private static bool development_items = true;
    private static bool debug_game = false; // skip title screen
    private static bool debug_localization = false; // shows localization corner labels
    private static bool debug_force_language = false; // if true, will not load usr selection
    private static bool debug_force_subtitles_on = false; // if true, forces subtitles on

    /// <summary>
    /// Selects the case of test() that test_game applies when debug_game is on.
    /// </summary>
    private static int test_mode = 0;

    // game settings
    public static int text_size_actual = 80;
    public static int outline_level = 2;
    public static int shadow_level = 5;
    public static Color outline_color = Color.black;


    public static bool Debug_game
    {
        get
        {
            return debug_game;
        }
    }

    public static bool Input_blocked
    {
        get
        {
            return player_input_controller.Input_blocked;
        }
        // While a cutscene director is set, any assignment blocks input, so writing false during a
        // cutscene has no effect.
        set
        {
            if(current_cutscene_director != null)
            {
                player_input_controller.Input_blocked = true;
            }
            else
            {
                player_input_controller.Input_blocked = value;
            }
            
        }
    }

    public static void start_scene(float _slow = 1f)
    {
        screen_fader.start_scene(_slow);
    }

    public static void end_scene(string _scene)
    {
        screen_fader.end_scene(_scene,1f);
    }

    public static void reset_mouse_enter()
    {
        if(last_interactable_Object_over != null)
            last_interactable_Object_over.ResetMouseEnter();
    }

    public static void show_hotspots()
    {
        foreach (Hotspot_fade_in_and_out _hotspot in hotspot_list)
        {
            _hotspot.show();
        }
    }

    public static void hide_hotspots()
    {

        foreach (Hotspot_fade_in_and_out _hotspot in hotspot_list)
        {
            _hotspot.hide();
        }
    }

    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The dependency check runs asynchronously; a failure is only logged, and the startup
        // steps below continue without waiting for it.
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
            DependencyStatus dependencyStatus = task.Result;
            if (dependencyStatus != DependencyStatus.Available)
            {
                UnityEngine.Debug.LogError(System.String.Format(
                  "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
                // Firebase Unity SDK is not safe to use here.
            }
        });

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

          // Mobile mode is switched on unconditionally; take_snapshot uses it to choose a relative
          // capture path.
          mobile = true;
          SocialManager.Instance.Init();

        Localization_dictionary.create_localized_text();
        resolution_manager.create_resolutions_table();
        resolution_manager.load_vsync();

        // Six empty slots exist before Load; if a save file is found, Load swaps in the stored
        // list while current_save stays at 5 from the last call.
        saveload_bh.create_new_file();
        saveload_bh.create_new_file();
        saveload_bh.create_new_file();
        saveload_bh.create_new_file();
        saveload_bh.create_new_file();
        saveload_bh.create_new_file();
        saveload_bh.Load();
        load_gameplay_pref();

        Load_achievements();

        // Adds test items and events only when debug_game is on; this runs after the slots are
        // loaded, so they land in the current one.
        test_game();


        if (debug_game)
        {
            change_scene("cid_castle_front_blocked");
        } else
        {
            change_scene("splash_copyright");
        }
    }

    public static void test(int _n)
    {
        // Each case seeds the current slot with the story events of one test point; case 3 also
        // gives an item and sets a spawn point, and unknown numbers do nothing.
        switch (_n)
        {
            case 0:
                add_event("cid_intro");
                break;
            case 1: //in basement
                add_event("cid_intro");
                add_event("open_cid_castle_basement_door");
                add_event("trapdoor_fixed");
                break;
            case 2: // in castle front
                add_event("cid_intro");
                add_event("open_cid_castle_basement_door");
                add_event("romeros_intro");
                add_event("movie_domingo_missing");
                add_event("trapdoor_fixed");
                //extras
                add_event("dan_trapped");
                add_event("dan_explains_plan");
                add_event("act1");
                add_event("cidsoapramp");
                add_event("cidfootprints");
                add_event("dogdoorsecured");
                add_event("passdogcomment");
                add_event("cidcanentermoffice");
                add_event("cidknowink");
                break;
			case 3: // advancedmidgame
                add_event("act2");

                add_event("romeros_intro");
                add_event("movie_domingo_missing");

                add_event("vigo_front_door");
                add_event("domingo_square");
                add_event("domingo_tabernf");
                add_event("ch1_chest_end");
                add_event("cidcanentermoffice");
                add_event("cidescapesbase");
                add_event("city_fire_enabled");
                add_event("foxyleaves3keys");
                add_event("s_bench_expl");
                add_event("dogdoorsecured");
                add_event("passdogcomment");
                add_event("cidgstuff");
                add_event("cidhotdogdemons");
                add_event("cidpaygio");
                add_event("cidknowromerocript");
                add_event("cidknowcafe");
                add_event("pigleton_b1_1");
                add_event("chestgrave");
                add_event("walawake");
                add_event("mangfixedleg");
                saveload_bh.get_currentGame().add_item("cafe_muerte", 1);
                add_event("pig_goes_away_graveyard");
                add_event("vigo_hall");
                add_event("cid_intro");
                add_event("cidescapesbase");

                player_spawn = "step_position_romeros"; //testing pig scene

                break;
            case 4: // set at dan house enter scene
                add_event("cid_enter_dan_house");
                add_event("dh_door_intro_1");
                break;
            case 5: // set at demon world doc leaving
                add_event("cid_enters_underworld");
                add_event("cid_know_ghost_ritual");
                add_event("cid_awakes_explorer_ghost");
                add_event("bridge_fixed");
                add_event("first_time_darklair");
                add_event("first_time_cave_jail");
                add_event("zombieghostritual");
                break;
            default:
                break;
        }

    }

    public static void add_development_items()
    {
        // Adds items to the current slot directly, so unlike root.add_item the inventory UI is not
        // refreshed and no grab animation plays.
        saveload_bh.get_currentGame().add_item("development_key", 1);
        saveload_bh.get_currentGame().add_item("development_chest", 1);

        saveload_bh.get_currentGame().add_item("romkeys", 3);

        saveload_bh.get_currentGame().add_item("coconut", 1);
        saveload_bh.get_currentGame().add_item("coockie_vanil", 1);
        saveload_bh.get_currentGame().add_item("dead_wild_boar_hair", 1);
        saveload_bh.get_currentGame().add_item("plush_snake", 1);

        saveload_bh.get_currentGame().add_item("potasium_deton_ruber_juice", 1);
    }

    private static void test_item_page()
    {
        // Adds one of each item at indexes 4 through 41 of constNames.itemsNames, 38 items in all.
        for (int i = 4; i < 42; i++)
        {
            saveload_bh.get_currentGame().add_item(constNames.itemsNames[i], 1);
        }
    }

    public static void test_game() // use this method to test game
    {
        if (debug_game)
        {
            if(development_items)
                add_development_items();
            test(test_mode);
        }
    }

    public static void continue_script()
    {
        if(current_cutscene_director != null)
            current_cutscene_director.continue_script();
    }

    void test_saveload()
    {
        // Creates a slot, reloads from disk, prints the current slot's items, then selects the
        // last slot and prints its items again.
        saveload_bh.create_new_file();

        saveload_bh.Load();

        foreach(Inventory_item _it in saveload_bh.get_currentGame().inventory)
        {
            print(_it.name + ": " + _it.quantity);
        }

        saveload_bh.select_file(saveload_bh.savedGames[saveload_bh.savedGames.Count - 1]);

        foreach (Inventory_item _it in saveload_bh.get_currentGame().inventory)
        {
            print(_it.name + ": " + _it.quantity);
        }
    }
    //player_settings
    public static void save_player_prefs()
    {
        // Flushes values written with PlayerPrefs.Set*, such as those from save_gameplay_pref, to
        // storage.
        PlayerPrefs.Save();
    }

    public static void save_gameplay_pref()
    {
        // Only stages the values; they persist when save_player_prefs calls PlayerPrefs.Save or
        // when Unity saves prefs on quit.
        PlayerPrefs.SetInt("voice_language", voice_selected);
        PlayerPrefs.SetInt("text_language", language_selected);
        PlayerPrefs.SetInt("subtitles", calculation.bool_to_int(subtitles_on));
    }

    public static void load_gameplay_pref()
    {
        if (!debug_force_language)
        {
            // Missing keys fall back to constNames.DEFAULT_LANGUAGE; subtitles below default to 1,
            // meaning on.
            voice_selected = PlayerPrefs.GetInt("voice_language", constNames.DEFAULT_LANGUAGE);
            language_selected = PlayerPrefs.GetInt("text_language", constNames.DEFAULT_LANGUAGE);
        }

        subtitles_on = calculation.int_to_bool(PlayerPrefs.GetInt("subtitles", 1));

        if (debug_force_subtitles_on)
        {
            subtitles_on = true;
        }
    }

    /// <summary>
    /// Through this call, text and voice always end up on the same language.
    /// </summary>
    public static void change_language(int _lang)
    {
        change_text_language(_lang);
        change_voice_language(_lang);
    }

    public static void change_text_language(int _lang)
    {
        language_selected = _lang; 
    }

    public static void change_voice_language(int _lang)
    {
        voice_selected = _lang; // now same voices for all languages
    }

    public static string get_localized_text(string _id)
    {
        if (debug_localization)
        {
            return _id;
        }

        // Ids with no dictionary entry show "???" in place of text.
        string _loc_string = "???";
        LocalizedString value;
        if (Localization_dictionary.localizedText.TryGetValue(_id, out value))
        {
            _loc_string = value.get_text(language_selected);
        }
        return _loc_string;
    }

    public static string get_cat_text(string _str)
    {
        // Picks a random line from constNames.cat_texts; int Random.Range excludes its upper
        // bound, so indexes run from 0 to Length-1.
        return constNames.cat_texts[UnityEngine.Random.Range(0, constNames.cat_texts.Length)];
    }

    /// <summary>
    /// Returns 0 when _id itself is a key (a one-line description), otherwise the number of
    /// numbered keys _id_1, _id_2 and so on, up to 100, or -1 when there are none; for example,
    /// keys "bottle_1" and "bottle_2" with no "bottle" give 2.
    /// </summary>
    public static int get_item_desc_count(string _id, string _id_separator = "_")
    {
        int _count = 0;
        bool found = false;

        if (Localization_dictionary.localizedText.ContainsKey(_id))
        {
            return _count; // this item has one line description
        }

        // Stops at the first missing number, so with _1 and _3 but no _2 the count is 1.
        while (!found && _count < 100)
        {
            if (Localization_dictionary.localizedText.ContainsKey(_id + _id_separator + (_count + 1).ToString()))
            {
                _count++;
            }
            else
            {
                found = true;
            }
        }

        if (_count == 0)
            return -1;

        return _count;
    }

    public static string get_localized_text_actor(string _id)
    {
        // Ids without an entry are attributed to the "cid" actor.
        string _loc_string = "cid";
        LocalizedString value;
        if (Localization_dictionary.localizedText.TryGetValue(_id, out value))
        {
            _loc_string = value.get_actor();
        }
        return _loc_string;
    }
    //
    //Player Inventory
    //
    public static void add_item(string _name, int _q = 1, bool _anim_show_item = true)
    {
        // Updates the slot first, then redraws the inventory page and shows the pickup when an
        // inventory UI is present in the scene.
        saveload_bh.get_currentGame().add_item(_name, _q);
        if (inventory != null)
            inventory.fill_item_page();

        if (_anim_show_item)
        {
            if (inventory != null)
                inventory.show_item_grab(_name);
        }       
    }

    public static void AddVariable(string _name)
    {
        Game game = saveload_bh.get_currentGame();
        // A null slot is skipped here, and in that case IsVariable answers false.
        if (game == null)
            return;

        game.AddVariable(_name);
    }

    public static bool IsVariable(string _name)
    {
        Game game = saveload_bh.get_currentGame();
        if (game == null)
            return false;

        return game.IsVariable(_name);
    }

    public static void remove_item(string _name, int _q = 1)
    {
        saveload_bh.get_currentGame().remove_item(_name, _q);
    }
    //
    // save-- load current game
    //
    public static void save_game(string _origin)
    {  
        // updates Monster cid position
        if(player_script != null)
            player_script.update_save_position();

        // The "end" origin skips the scene, date, play time, snapshot and the clearing of the
        // change flag, but still writes all slots and restarts the session clock.
        if (_origin != "end")
        {
            // lets update the current stats
            saveload_bh.get_currentGame().pantalla_actual = get_scene_name();
            saveload_bh.get_currentGame().save_date();
            // Example: with the session clock at 100 and Time.time at 160, 60 seconds are added;
            // the clock then moves to 160, so the next save counts from here.
            saveload_bh.get_currentGame().save_time_played((int)Time.time - root.time_start_sesion);

            // Clearing the flag lets auto_save skip until the slot changes again.
            saveload_bh.get_currentGame().set_change(false);
            // The screenshot is named after the slot number, so it replaces the previous capture
            // for that slot.
            saveload_bh.take_snapshot(saveload_bh.current_save);
        }
        saveload_bh.Save();
        root.time_start_sesion = (int)Time.time;
    }
    // Try to invoque auto save, if nothing is blocking is actual position just save silently
    public static void try_auto_save()
    {
        // Invoke looks up auto_save by its name string and runs it 0.1 s later on the instance, so
        // the method must keep that name and stay on root.
        instance.Invoke("auto_save", 0.1f);
    }

    public void auto_save()
    {
        if (debug_game)
            return;

        if (!saveload_bh.get_currentGame().get_change())
            return;

        // Saves only when no cutscene, dialog or input block is active; otherwise try_to_save and
        // the change flag stay as they were for a later attempt.
        if (current_cutscene_director == null && current_dialog_tree == null && !Input_blocked)
        {
            try_to_save = false;
            save_game("auto_save");
        }
    }
    //achievements
    public static void add_achievement(string _name)
    {
        // Each new achievement rewrites the whole achievements file at once, then goes to the
        // platform listener if one exists.
        saveload_bh.add_acheviement(_name);
        Save_achievements();
        if (achiev_listener != null)
        {
            achiev_listener.report_achievement(_name);
        }

        print(_name);
    }

    public static string[]  get_all_achievements()
    {
        return saveload_bh.get_all_achievements();
    }

    public static void Save_achievements()
    {
        saveload_bh.Save_achievements();
    }

    public static void Load_achievements()
    {
        saveload_bh.Load_achievements();
    }

    public static string get_scene_name()
    {
        return SceneManager.GetActiveScene().name;
    }

    public static Inventory_item get_item(string _name)
    {
        return saveload_bh.get_currentGame().get_item(_name);
    }

    public static Inventory_item get_item(int _n)
    {
        // Out-of-range indexes clamp to the last item in Game.get_item.
        return saveload_bh.get_currentGame().get_item(_n);
    }

    public static int get_item_count()
    {
        return saveload_bh.get_currentGame().get_item_count();
    }

    /// <summary>
    /// Events live in the current slot, so switching slots switches which events are set.
    /// </summary>
    public static void add_event(string _name)
    {
        saveload_bh.get_currentGame().add_event(_name);
    }

    public static void remove_event(string _name)
    {
        saveload_bh.get_currentGame().remove_event(_name);
    }

    public static bool get_event(string _name)
    {
        return saveload_bh.get_currentGame().get_event(_name);
    }

    public static void change_scene(string _name, bool _clean_level = false, bool _with_fade = true)
    {
        // A clean change drops per-scene state: pending text, cutscene director, buffered
        // interactable, pointer displays, hotspots, actors and the voice buffer.
        if (_clean_level)
        {
            text_manager.clean_manager();
            current_cutscene_director = null;
            buffered_interactable = null;

            // Cleaning on swapping Scene
            mouse_pointer.display_exit(false, null, 0.0f, false, false);
            mouse_pointer.display_selected_item(null, 0.0f, false, false);
            hotspot_list = new List<Hotspot_fade_in_and_out>();
            scene_actors = new Dictionary<string, Italkable>();
            music_manager.clean_voice_buffer();
        }

        if (inventory != null) // if check screen is on, return to normal screen
        {
            inventory.reset_change_screen();
        }

        // With a fade, screen_fader.end_scene receives the name; without one, loading starts right
        // away.
        if (_with_fade)
        {
            end_scene(_name);
        }
        else
        {
            confirm_scene_change(_name);
        }
    }

    public static void confirm_scene_change(string _name)
    {
        bool _async = true;
        // The name "none" loads nothing; it only picks the default music for the current act and
        // fades in.
        if (_name != "none")
        {
            if (_async)
            {
                // Loading runs as a coroutine on the root instance, so that object must exist when
                // a scene change starts.
                instance.StartCoroutine(loadscene(_name));
            }
            else
            {
                SceneManager.LoadScene(_name);
                select_music(_name);
                start_scene();
            }
        }
        else
        {
            select_music(_name);
            start_scene();
        }
    }

    public static IEnumerator loadscene(string _name)
    {
        AsyncOperation ao = SceneManager.LoadSceneAsync(_name);
        // With activation held back, Unity stops progress at 0.9, and the loop waits for that
        // before allowing the switch.
        ao.allowSceneActivation = false;

        while (ao.progress != 0.9f)
        {
            yield return null;
        }

        ao.allowSceneActivation = true;

        while (!ao.isDone)
        {
            yield return null;
        }
        // Music and fade-in start only after the new scene is active.
        select_music(_name);
        start_scene();
    }

    static void OnSceneLoaded(Scene _scene, LoadSceneMode _mode)
    {

    }



    public static void exit_game()
    {
        // Exiting saves first; finish_game takes the same path without saving and without
        // resetting the fade timings.
        save_game("exit_game");
        Input_blocked = true;
        player_spawn = "none";
        // test_game reapplies debug items and events to the current slot when debug_game is on.
        test_game();
        set_screen_fade();
        change_scene("main_menu", true);
    }

    public static void finish_game()
    {
        Input_blocked = true;
        player_spawn = "none";
        test_game();
        change_scene("main_menu", true);
    }

    //maestro for scene audios
    public static void select_music(string _name)
    {
        // Returns before any lookup, so the current track keeps playing.
        if (prevent_music_change) // some scene are forced to keep its own music ending 
            return;

        string _path;
        bool _looping = true;

        // Scene names map to a track: title scenes play it once, the no-music group leaves the
        // current track untouched, and any other scene gets the main theme, switched to its act 2
        // version once the act2 event is set.
        switch (_name)
        {
            // The Basement
            case "cid_bedroom_vigo":
            case "mayor_office":
            case "darkalberto_lair":
            case "cave_jail":
            case "cave_lavafall":
            case "evilcastle":
            case "cid_castle_front":
            case "cid_castle_front_blocked":
            case "cid_basement":
            case "basement_trapped":
                _path = "music_basement";
                break;
            // Chapter 2
            case "library":
            case "tresure_room":
            case "laboratory":
            case "sewers":
            case "demonworld_portal":
            case "dan_house":
            case "graveyard":
            case "cript":
            case "basement_ending":
                _path = "music_cript";
                break;
            // no music
            case "splash_copyright":
            case "difficulty":
            case "arcade_ending":
            case "dialog_check":
            case "Intro_movie":
            case "main_menu":
                _path = null;
                break;

            //Titles
            case "part1_title": 
            case "part2_title":        
            case "part3_title":
            case "part4_title":
            case "part5_title":
            case "part6_title":
            case "part7_title":
                _path = "music_title";
                _looping = false;
                break;
            //sand beach
            case "lavafall":
            case "market":
            case "map_infra":
            case "beach":
                _path = "music_beach";
                break;
            case "tabern":
            case "dragon_contento":
                _path = "music_tabern";
                break;
            //Town
            case "map_town":
                _path = "music_main_menu";
                break;


                // end game
                case "vitro_ending":
                _path = "music_intro";
                break;
            // for the rest
            default:
                if (root.get_event("act2"))
                {
                    _path = "music_main_act2";
                } else
                    _path = "music_main";
                break;
        }

        if (_path != null)
            play_music(_path, _looping);
    }

    public static void play_music(string _name, bool _loop = true)
    {
        // Loads the clip by name from a Resources folder on each call.
        music_manager.play_music(Resources.Load<AudioClip>(_name), _loop);
    }

    //Dialog trees
    public static void generic_one_liner(string _line)
    {
        // Replaces the shared talk_items list with a single line spoken by the player.
        talk_items = new List<Talk_item>();
        talk_items.Add(new Talk_item(player_script, _line, "talk", true, 5f));
        text_manager.set_conversation(talk_items, true);
    }

    public static bool create_description_monologue(string _id, string _id_separator = "_")
    {
        // A count of -1 means there are no description keys, so no dialog starts and false tells
        // the caller.
        int item_desc_line_count = get_item_desc_count(_id, _id_separator);
        if (item_desc_line_count == -1)
            return false;

        talk_items = new List<Talk_item>();
        if (item_desc_line_count == 0)
        {
            // A one-line description uses _id itself as the line key.
            talk_items.Add(new Talk_item(lookup_for_actor(_id), _id, "talk", true, 5f));
        }
        else
        {
            // Lines run from _id_1 to _id_n, and each line's speaker comes from its own localized
            // entry.
            for (int i = 1; i < item_desc_line_count + 1; ++i)
            {
                talk_items.Add(new Talk_item(lookup_for_actor(_id + _id_separator + i.ToString()),_id + _id_separator + i.ToString(), "talk", true, 5f));
            }
        }
        text_manager.set_conversation(talk_items, true);
        return true;
    }

    public static void create_player_monologe(string[] _lines, string _aux_line = null)
    {
        // Empty or null lines fall back to the one-liner, and with no fallback line nothing is
        // said.
        if(_lines != null && _lines.Length > 0)
        {
            talk_items = new List<Talk_item>();
            foreach (string _line in _lines)
            {
                talk_items.Add(new Talk_item(lookup_for_actor(_line), _line, "talk", true, 5f));
            }
            text_manager.set_conversation(talk_items, true);
        } else
        {
            if(_aux_line != null)
                generic_one_liner(_aux_line);
        }      
    }

    public static string get_destination_name(string _dest)
    {
        return get_localized_text(_dest);
    }

    public static Italkable lookup_for_actor(string _str)
    {
        string actor_name = get_localized_text_actor(_str);
        Italkable _actor;
        // Speaker names from the localization entry are looked up among the actors registered in
        // the current scene.
        if (scene_actors != null && scene_actors.TryGetValue(actor_name, out _actor))
        {
            return _actor;
        } else
        {
            // Lines spoken by "inv" are recorded once each, by their localized text, in the
            // player's Inv_diags list.
            if(actor_name == "inv")
            {
                if (!root.player_script.Inv_diags.Contains(get_localized_text(_str)))
                    root.player_script.Inv_diags.Add(get_localized_text(_str));
            }
        }
        //not found use player as debug protragonist
        return player_script;
    }

    public static void set_screen_fade(float _blacktime, float _slow_fadein, float _slow_fadeout)
    {
        // _slow_fadein goes to slow_end and _slow_fadeout goes to slow_start.
        screen_fade_bh.time_to_change = _blacktime;
        screen_fade_bh.slow_end = _slow_fadein;
        screen_fade_bh.slow_start = _slow_fadeout;
    }

    public static void set_screen_fade()
    {
        // Default timing used by exit_game: 1 for the black time and 0.3 for each fade.
        set_screen_fade(1, 0.3f, 0.3f);
    }

    // Loading animator
    public static RuntimeAnimatorController load_animator(string _location)
    {
        return Resources.Load<RuntimeAnimatorController>(_location);
    }

}
