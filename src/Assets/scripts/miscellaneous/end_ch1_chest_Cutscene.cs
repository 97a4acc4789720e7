/*
 * Plays the end of chapter one when the act2 event is set. The actors are enabled, and the
 * player's body is swapped for a fake animator. The scene then alternates conversations, timed
 * pauses, camera moves and a walk by vigo before fading to the town scene. vigo_theme is loaded
 * only in Start under act2 and played at step 5, so step 5 depends on that load.
 */
using UnityEngine;

public class end_ch1_chest_Cutscene : cutscene_director
{
    public GameObject[] movie_actors_enabler;
    public Game_Character vigo_char, domingo_char;
    public Animator fake_cid_anim;
    AudioClip vigo_theme;
    // Use this for initialization
    public override void Start()
    {
        if (root.get_event("act2"))
        {
            // Resources.Load finds the clip by name in a Resources folder and returns null if none
            // is found.
            vigo_theme = Resources.Load<AudioClip>("music_basement");
            base.Start();
        }
        
    }

    void enable_all_actors()
    {
        // Activates every object in movie_actors_enabler; an empty array activates nothing.
        foreach (GameObject go in movie_actors_enabler)
            go.SetActive(true);
    }

     public override void check_script(int _step =1)
     {
         switch(_step)
         {
            case 01:
                enable_all_actors();
                root.player_script.hide_body();
                root.player_script.copy_direction(step1);
                // With layered animation off and body pointed at fake_cid_anim, later body calls
                // such as the happy trigger in step 2 go to the fake animator.
                root.player_script.layered_animation = false;
                root.player_script.body = fake_cid_anim;
                // The camera jumps to cam_closeup at once, both in position and zoom, so the scene
                // opens already framed.
                root.main_camera_script.set_target(cam_closeup);
                root.main_camera_script.instant_movement();
                root.main_camera_script.instant_zoom();
                vigo_char.copy_direction(step1);

                list_talk.Add(new Talk_item("endch1_1", "talk", true, 5));
                list_talk.Add(new Talk_item("endch1_2", "talk", true, 5));
                set_conversation(list_talk, true);
             break;

            case 02:
                root.player_script.body.SetTrigger("happy");
                set_timer(1);
            break;

            case 03:
                list_talk.Clear();
                list_talk.Add(new Talk_item("endch1_3", "talk", true, 5));
                list_talk.Add(new Talk_item("endch1_4", "talk", true, 5));
                set_conversation(list_talk, true);
             break;

            case 04:
                root.main_camera_script.set_target(cam_scene);
                root.player_script.copy_direction(step2);
                set_timer(1);
            break;

            case 05:
                list_talk.Clear();
                music_manager.play_music(vigo_theme, true);
                // Builds lines endch1_5 through endch1_18 and skips endch1_13: i runs from 5 to 18
                // inclusive, which is 14 values minus one, so 13 lines are added.
                for (int i = 5; i < 19; i++)
                    if (i != 13)
                        list_talk.Add(new Talk_item("endch1_"+i.ToString(), "talk", true, 5));
                set_conversation(list_talk, true);
             break;

            case 06:
                // vigo_char is walked to step3 without being made director target; a half-second
                // timer is set alongside it.
                vigo_char.walk_to(step3);
                set_timer(.5f);
            break;

            case 07:
                list_talk.Clear();
                root.main_camera_script.set_target(cam_closeup);
                list_talk.Add(new Talk_item("endch1_19", "talk", true, 5));
                set_conversation(list_talk, true);
            break;

            case 08:
                set_timer(1);
            break;

            case 09:
                list_talk.Clear();
                list_talk.Add(new Talk_item("endch1_20", "talk", true, 5));
                list_talk.Add(new Talk_item("endch1_21", "talk", true, 5));
                list_talk.Add(new Talk_item("endch1_22", "talk", true, 5));
                set_conversation(list_talk, true);
                 break;

            case 10:
                // Fades the screen, then loads town_front_tabern. This last step sets no timer or
                // conversation.
                root.set_screen_fade( 1, 0.2f, .2f);
                root.change_scene("town_front_tabern", true, true);
                break;
        }
        step_indx++;
    }
}
