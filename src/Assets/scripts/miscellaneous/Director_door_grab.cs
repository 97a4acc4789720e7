/*
 * Plays a door-grab moment with input blocked: the player is snapped to step1, turned toward step2
 * and shown grabbing. After the half-second timer, the scene change is handed to the player
 * script.
 */
using UnityEngine;

public class Director_door_grab : cutscene_director
{
    public override void Start()
    {

    }
    
    public override void check_script(int _step)
    {
        switch (_step)
        {
            case 1:
                root.current_cutscene_director = this;
                root.Input_blocked = true;
                root.player_script.cancel_walk();
                root.player_script.transform.position = step1.transform.position;
                root.player_script.look_at(step2);
                root.player_script.animate("grab");
                set_timer(.5f);
                break;

            case 2:
                end_cutscene();
                break;
        }
        step_indx++;
    }

    /// <summary>
    /// Replaces the base ending without calling it: it clears the current director and calls the
    /// player's change_scene. This method itself does not reset Input_blocked.
    /// </summary>
    public override void end_cutscene()
    {
        root.current_cutscene_director = null;
        root.player_script.change_scene();
    }
}
