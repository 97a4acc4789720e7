/*
 * Walks the player from a door to obj_step on a movie-only node grid with input blocked, then
 * restores the level grid and ends the scene.
 */
using UnityEngine;

public class Director_door_start : cutscene_director
{
    public NodeGrid path_level, path_movie;
    public GameObject obj_step;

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
                // The grid is swapped before walk_to so that this walk uses path_movie; step 2
                // swaps back to path_level before calling end_cutscene.
                root.player_script.PathFinder = path_movie;
                root.player_script.set_as_director_target();
                root.player_script.walk_to(obj_step, false);
                break;

            case 2:
                root.player_script.PathFinder = path_level;
                end_cutscene();
                break;
        }
        step_indx++;
    }
}
