/*
 * Starts by itself when the scene starts, unless the act2 event is already recorded. The camera
 * closes up on cam_closeup, input is blocked, four mayor lines play, and then the player is sent
 * through exit_door. Once act2 is set, entering the scene skips the whole sequence.
 */
using UnityEngine;

public class cid_get_kickout_moffice_Cutscene : cutscene_director
{
    public Interactable_object exit_door;

    // Use this for initialization
    public override void Start()
    {

        if (!root.get_event("act2"))
        {
            root.main_camera_script.set_target(cam_closeup);
            root.Input_blocked = true;
            root.current_cutscene_director = this;
            // Start calls continue_script directly instead of base.Start, so the act2 check alone
            // decides whether the sequence begins.
            continue_script();
        }

    }

    public override void check_script(int _step = 1)
    {
        switch (_step)
        {
            case 01:
                list_talk.Add(new Talk_item("mayor_kick_out_cid_movie_1", "talk", true, 5));
                list_talk.Add(new Talk_item("mayor_kick_out_cid_movie_2", "talk", true, 5));
                list_talk.Add(new Talk_item("mayor_kick_out_cid_movie_3", "talk", true, 5));
                list_talk.Add(new Talk_item("mayor_kick_out_cid_movie_4", "talk", true, 5));
                set_conversation(list_talk, true);
                // Clearing right after set_conversation leaves list_talk empty for any later step.
                list_talk.Clear();
                break;

            case 02:
                // Step 2 has no end_cutscene call inside check_script; it only hands exit_door to
                // the player's ai_door.
                root.player_script.ai_door(exit_door);
                break;
        }
        step_indx++;
    }

    public override void end_cutscene()
    {
        base.end_cutscene();
    }
}
