/*
 * player_grab plays the player's grab animation. After the fixed grab time, player_endgrab adds
 * one paper_boat, records the bobgiveboat event, hides the boat and ends the grab. reset_boat and
 * show_bike only set animator bools.
 */
using UnityEngine;

public class bob_anim_script : MonoBehaviour 
{
    public Animator anim;

    public void noboat()
    {
        root.add_event("bobgiveboat");
        anim.SetBool("boat", false);
    }

    public void reset_boat()
    {
        anim.SetBool("boat", true);
    }



    public void show_bike()
    {
        anim.SetBool("bike", true);
    }



    public void player_grab()
    {
        //Player grab;
        root.player_script.clean_character_actions();
        root.player_script.animate("grab");
        Invoke("player_endgrab", constNames.TIME_CID_GRAB_ANIMATION_TIME);
    }

    void player_endgrab()
    {
        root.add_item("paper_boat", 1, true);
        noboat();
        //End Player grab;
        root.player_script.animate("end_grab");
    }
}
