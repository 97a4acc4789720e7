/*
 * If event betsy_cr_1 is already set at start, the flan is hidden. player_grab plays the player's
 * grab animation; after the grab time, the flan is hidden, one worm_sufle is added and the grab
 * ends.
 */
using UnityEngine;

public class betsy_anim_script : MonoBehaviour 
{
    public Animator body;

	// Use this for initialization
	void Start ()
    {
        if (root.get_event("betsy_cr_1"))
            noflan();
	}

    private void noflan()
    {
        body.SetBool("flan", false);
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
        noflan();
        root.add_item("worm_sufle", 1,true);
        //End Player grab;
        root.player_script.animate("end_grab");
    }
}
