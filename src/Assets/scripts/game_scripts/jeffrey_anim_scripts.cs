/*
 * Animation-event handlers for jeffrey's floor_bottle and whiskey bools, plus a cutscene resume
 * that does nothing without a director. cid_give plays the player's grab and ends it after the
 * grab time. The end step clears the player's actions again and adds no item.
 */
using UnityEngine.UI;
using UnityEngine;

public class jeffrey_anim_scripts : MonoBehaviour {

    public Animator anim;

    private void bottle_true()
    {
        anim.SetBool("floor_bottle", true);
    }

    private void bottle_false()
    {
        anim.SetBool("floor_bottle",false);
    }

    private void grab_wiskey()
    {
        anim.SetBool("whiskey", true);
    }

    private void continue_movie()
    {
        if (root.current_cutscene_director != null)
        {
            root.current_cutscene_director.continue_script();
        }
    }

    private void cid_give()
    {
        //Player grab;
        root.player_script.clean_character_actions();
        root.player_script.animate("grab");
        Invoke("cid_end_give", constNames.TIME_CID_GRAB_ANIMATION_TIME);
    }
    void cid_end_give()
    {
        //End Player grab;
        root.player_script.clean_character_actions();
        root.player_script.animate("end_grab");
    }
}
