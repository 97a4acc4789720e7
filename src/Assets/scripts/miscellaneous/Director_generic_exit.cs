/*
 * Exits a scene by activating obj_anim and parenting the player to it. The player is drawn on the
 * BACKGROUND sorting layer, faces up and is forced into walking. Step 2 hands over to the player's
 * own scene change.
 */
using UnityEngine;

public class Director_generic_exit : cutscene_director
{
    public GameObject obj_anim;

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
                obj_anim.SetActive(true);
                root.player_script.sp_render.sortingLayerName = "BACKGROUND";
                root.player_script.look_at(root.player_script.transform.position + new Vector3(0, 1));
                // Once parented, any motion of obj_anim's transform carries the player with it.
                root.player_script.gameObject.transform.parent = obj_anim.transform;
                root.player_script.force_walking();
                break;

            case 2:
                end_cutscene();
                break;
        }
        step_indx++;
    }

    /// <summary>
    /// Ends the same way as the door-grab director: there is no base call, only clearing the
    /// director and changing scene.
    /// </summary>
    public override void end_cutscene()
    {
        root.current_cutscene_director = null;
        root.player_script.change_scene();
    }
}
