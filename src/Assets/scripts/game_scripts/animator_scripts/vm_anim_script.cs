/*
 * Handles the tomato hand-over. If the vm_give_tomato event already exists at start, the tomato is
 * hidden at once. Otherwise player_grab plays the grab; after the grab time, the event is
 * recorded, one tomatoe is added and the tomato is hidden.
 */
using UnityEngine;

public class vm_anim_script : MonoBehaviour 
{

    public Animator anim;
	// Use this for initialization
	void Start () 
    {
        if (root.get_event("vm_give_tomato"))
            give_tomato();
	
	}

    public void give_tomato()
    {
        anim.SetBool("tomato",false);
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
        root.add_event("vm_give_tomato");
        root.add_item("tomatoe", 1, true);
        give_tomato();
        //End Player grab;
        root.player_script.animate("end_grab");
    }
}
