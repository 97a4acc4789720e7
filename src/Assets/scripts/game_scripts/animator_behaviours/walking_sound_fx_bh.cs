/*
 * State behaviour whose OnStateUpdate override does nothing.
 */
using UnityEngine;

public class walking_sound_fx_bh : StateMachineBehaviour  
{
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

}
