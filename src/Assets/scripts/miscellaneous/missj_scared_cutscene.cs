/*
 * Shows missj frightened, then walks the player to step1, faces that point, and plays a
 * half-second grab before ending. Start does nothing here; step 1 itself registers this object as
 * the current director.
 */
using UnityEngine;

public class missj_scared_cutscene : cutscene_director
{
    public override void Start()
    {

    }

    public override void check_script(int _step = 1)
    {
        switch (_step)
        {
            case 01:
                root.current_cutscene_director = this;
                // The first entry uses the scared action with false and 2f, unlike the talk lines
                // after it.
                list_talk.Add(new Talk_item("missj_scared_1", "scared", false, 2f));
                list_talk.Add(new Talk_item("missj_scared_2", "talk", true, 5));
                list_talk.Add(new Talk_item("missj_scared_3", "talk", true, 5));
                list_talk.Add(new Talk_item("missj_scared_4", "talk", true, 5));

                set_conversation(list_talk, true);
                list_talk.Clear();
                break;

            case 02:
                root.player_script.set_as_director_target();
                root.player_script.walk_to(step1);
                break;

            case 03:
                // Copies step1's facing after arriving, so the grab points the same way as that
                // marker.
                root.player_script.copy_direction(step1);
                root.player_script.animate("grab");
                set_timer(.5f);
                break;

            case 04:
                // end_grab closes the grab started in step 3 before the scene ends.
                root.player_script.animate("end_grab");
                end_cutscene();
                break;
        }
        step_indx++;
    }

    public override void end_cutscene()
    {
        base.end_cutscene();
    }
}
