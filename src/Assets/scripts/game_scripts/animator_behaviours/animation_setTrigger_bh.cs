/*
 * Animation-event handler that fires trigger_name on the assigned animator.
 */
using UnityEngine;

public class animation_setTrigger_bh : MonoBehaviour {

    public Animator anim;
    public string trigger_name;

    private void set_trigger()
    {
        anim.SetTrigger(trigger_name);
    }
    
}
