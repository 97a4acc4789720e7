/*
 * Plays the chapter intro when the act1 event is set. The player respawns and walks to the
 * mushroom, then three romeros walk in, talk, and leave one after another. Tremors and strike
 * sounds interrupt, the romeros return and leave again, and the player walks out before the scene
 * changes to cid_hall. romeros_exit spreads the three exits over one second with Invoke, and
 * create_tremor sets the camera's tremor values.
 */
using UnityEngine;

public class romeros_intro_Cutscene : cutscene_director
{
    public GameObject[] movie_actors_enabler;
    public Game_Character foxy_char, mang_char, wal_char;
    public GameObject out_step1,out_step2,out_step3, respawn_point, mid_mushroom_step, mushrom_step, strand_down_step, strand_rigth_step;
    public AudioClip sfx_fishtank_break, sfx_strike1, sfx_strike2, sfx_strike3;

    public override void Start()
    {
        // base.Start runs only when act1 is set; without that event this director's Start does
        // nothing.
        if (root.get_event("act1"))
        {
            base.Start();
        }
    }

    void enable_all_actors()
    {
        foreach ( GameObject go in movie_actors_enabler)
            go.SetActive(true);
    }
    
    /// <summary>
    /// Sets the camera's x tremor to 0.2 and its decay speed to 0.2; it is called for each strike
    /// in steps 12 and 13.
    /// </summary>
    public void create_tremor()
    {
        root.main_camera_script.tremor_decay_speed = 0.2f;
        root.main_camera_script.tremor_x = 0.2f;
    }

    public override void check_script(int _step =1)
    {
        switch (_step)
        {
            case 01:
                root.player_script.transform.position = respawn_point.transform.position;
                root.player_script.copy_direction(respawn_point);
                // Plays end_grab on arrival at the respawn point; a half-second timer comes before
                // the first walk.
                root.player_script.play_animator("end_grab");
                set_timer(.5f);
                break;

            case 02:
                root.player_script.set_as_director_target();
                root.player_script.walk_to(mid_mushroom_step);
                break;

            case 03:
                list_talk.Add(new Talk_item("rom_intro_1", "talk", true, 5));
                set_conversation(list_talk, true);
                list_talk.Clear();
                break;

            case 04:
                root.player_script.set_as_director_target();
                root.player_script.walk_to(mushrom_step);
                root.main_camera_script.set_target(cam_closeup);
                break;

            case 05:
                list_talk.Add(new Talk_item("rom_intro_2", "talk", true, 5));
                set_conversation(list_talk, true);
                list_talk.Clear();
                break;

            case 06:
                // Actors become active here for the first time; step 16 repeats the walks without
                // calling this again.
                enable_all_actors();
                mang_char.body.SetBool("animate_spear", false);
                // Of the three romeros, only mang_char is set as director target, while all three
                // walk at the same time to step1, step2 and step3.
                mang_char.set_as_director_target();

                foxy_char.walk_to(step1);
                wal_char.walk_to(step2);
                mang_char.walk_to(step3);
                break;

            case 07:
                root.player_script.copy_direction(mushrom_step);
                list_talk.Add(new Talk_item("rom_intro_3", "talk", true, 5));
                list_talk.Add(new Talk_item("rom_intro_4", "talk", true, 5));
                list_talk.Add(new Talk_item("rom_intro_5", "talk", true, 5));
                list_talk.Add(new Talk_item("rom_intro_6", "talk", true, 5));
                set_conversation(list_talk, true);
                list_talk.Clear();
                break;

            case 08:
                foxy_char.look_right();
                list_talk.Add(new Talk_item("rom_intro_7", "talk", true, 5));
                list_talk.Add(new Talk_item("rom_intro_8", "talk", true, 5));
                set_conversation(list_talk, true);
                list_talk.Clear();
                break;

            case 09:
                romeros_exit();
                // This time foxy_char becomes director target instead, and foxy's exit is the last
                // to start, one second after the mangoose's.
                foxy_char.set_as_director_target();
                break;

            case 10:
                root.player_script.copy_direction(strand_rigth_step);
                list_talk.Add(new Talk_item("rom_intro_9", "talk", true, 5));
                list_talk.Add(new Talk_item("rom_intro_10", "talk", true, 5));
                set_conversation(list_talk, true);
                list_talk.Clear();
                break;

            case 11:
                root.player_script.walk_to(strand_down_step);
                // The walk down is paired with a 0.85-second timer, and no director target is set
                // for it.
                set_timer(.85f);
                break;

            case 12:
                create_tremor();
                music_manager.play_sound(sfx_strike1);
                list_talk.Add(new Talk_item("rom_intro_11", "talk", true, 5));
                list_talk.Add(new Talk_item("rom_intro_12", "talk", true, 5));
                set_conversation(list_talk, true);
                list_talk.Clear();
                break;

            case 13:
                root.player_script.walk_to(strand_rigth_step);
                create_tremor();
                set_timer(1.2f);
                music_manager.play_sound(sfx_strike2);
                // The second strike and the fish tank break sound start together, along with the
                // tremor and the walk back right.
                music_manager.play_sound(sfx_fishtank_break);
                break;

            case 14:
                list_talk.Add(new Talk_item("rom_intro_13", "talk", true, 5));
                set_conversation(list_talk, true);
                list_talk.Clear();
                break;

            case 15:
                root.player_script.walk_to(mushrom_step);
                set_timer(.5f);
                break;

            case 16:
                // Repeats step 6's walks with the same targets, after the romeros left in step 9.
                mang_char.set_as_director_target();

                foxy_char.walk_to(step1);
                wal_char.walk_to(step2);
                mang_char.walk_to(step3);
                break;

            case 17:
                root.player_script.copy_direction(mushrom_step);
                list_talk.Add(new Talk_item("rom_intro_14", "talk", true, 5));
                list_talk.Add(new Talk_item("rom_intro_15", "talk", true, 5));
                list_talk.Add(new Talk_item("rom_intro_16", "talk", true, 5));
                set_conversation(list_talk, true);
                list_talk.Clear();
                break;

            case 18:
                romeros_exit();
                set_timer(1.5f);
                break;

            case 19:
                list_talk.Add(new Talk_item("rom_intro_17", "talk", true, 5));
                list_talk.Add(new Talk_item("rom_intro_18", "talk", true, 5));
                list_talk.Add(new Talk_item("rom_intro_19", "talk", true, 5));
                list_talk.Add(new Talk_item("rom_intro_20", "talk", true, 5));
                list_talk.Add(new Talk_item("rom_intro_21", "talk", true, 5));
                list_talk.Add(new Talk_item("rom_intro_22", "talk", true, 5));
                set_conversation(list_talk, true);
                list_talk.Clear();
                break;

            case 20:
                root.player_script.walk_to(out_step1);
                set_timer(1.5f);
                break;

            case 21:
                // prevent_music_change is set before loading cid_hall; domingo_missing_cutscene
                // sets it back to false.
                root.prevent_music_change = true;
                root.change_scene("cid_hall", true, true);
                break;
        }
        step_indx++;
    }
    
    void romeros_exit()
    {
        // Invoke looks these methods up by name string, so renaming them means updating the
        // strings. Delays are 0, 0.5 and 1 seconds: the mangoose starts at once, wal half a second
        // later, and foxy one second later, each toward its own out_step.
        Invoke("mangoose_exit", 0);
        Invoke("wal_exit", 0.5f);
        Invoke("foxy_exit", 1);
    }

    void foxy_exit()
    {
        foxy_char.walk_to(out_step1);
    }

    void wal_exit()
    {
        wal_char.walk_to(out_step2);
    }

    void mangoose_exit()
    {
        mang_char.walk_to(out_step3);
    }

    /// <summary>
    /// Only clears current_cutscene_director, without calling base.end_cutscene; check_script never
    /// calls it, since step 21 ends by changing scene.
    /// </summary>
    public override void end_cutscene()
    {
        root.current_cutscene_director = null;
    }
}
