/*
 * Moves the player uphill in two phases. First the player is carried by obj_anim on the BACKGROUND
 * layer, facing down, during a two-second timer. Then the player is detached and walked to
 * obj_step on path_movie, and finally the level grid is restored. Each piece of state that step 1
 * changes (parent, sorting layer, path grid) is undone by a later step.
 */
using UnityEngine;

public class Director_uphill_graveyard : cutscene_director
{
    public NodeGrid path_level, path_movie;
    public GameObject obj_step, obj_anim;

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
                root.player_script.PathFinder = path_movie;
                obj_anim.SetActive(true);
                root.player_script.sp_render.sortingLayerName = "BACKGROUND";
                root.player_script.look_at(root.player_script.transform.position + new Vector3(0, -1)) ;
                root.player_script.gameObject.transform.parent = obj_anim.transform;
                // Zeroing the local position after parenting puts the player exactly on obj_anim's
                // origin.
                root.player_script.transform.localPosition = Vector2.zero;
                root.player_script.force_walking();
                set_timer(2);
                break;

            case 2:
                // Unparenting and returning to the GAME layer come before the walk; otherwise the
                // player's transform would still follow obj_anim.
                root.player_script.gameObject.transform.parent = null;
                root.player_script.sp_render.sortingLayerName = "GAME";
                root.player_script.set_as_director_target();
                root.player_script.walk_to(obj_step, false);
                break;

            case 3:
                root.player_script.PathFinder = path_level;
                end_cutscene();
                break;
        }
        step_indx++;
    }
}
