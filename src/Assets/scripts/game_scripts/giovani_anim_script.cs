/*
 * Handles grabbing giovani's drink. set_grab arms a single grab. cid_grab, if armed, plays the
 * player's grab and disarms; after the grab time, endgrab hides the drink and ends the grab. Calls
 * made while unarmed do nothing.
 */
using UnityEngine;

public class giovani_anim_script : MonoBehaviour {

    public Animator anim;
    private bool can_grab = false;

    public void set_grab()
    {
        can_grab = true;
    }

    public void drink()
    {
        anim.SetBool("item", true);
    }

    public void nodrink()
    {
        anim.SetBool("item", false);
    }

    public void cid_grab()
    {
        if (can_grab)
        {
            //Player grab;
            root.player_script.clean_character_actions();
            root.player_script.animate("grab");
            Invoke("endgrab", constNames.TIME_CID_GRAB_ANIMATION_TIME);
            can_grab = false;
        }
    }

    void endgrab()
    {
        //End Player grab;
        nodrink();
        root.player_script.animate("end_grab");
    }
}
