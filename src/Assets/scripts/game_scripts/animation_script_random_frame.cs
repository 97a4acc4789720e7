/*
 * On entering the state, writes a random value between min and max to the animator float named by
 * offset.
 */
using UnityEngine;

public class animation_script_random_frame : StateMachineBehaviour {

    public float min = 0, max = 1;
    public string  offset = "offset";

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetFloat(offset, Random.Range( min, max));
    }


}
