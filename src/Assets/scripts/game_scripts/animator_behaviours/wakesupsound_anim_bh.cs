/*
 * On state entry, plays the cid_wakes_up voice at the player's position.
 */
using UnityEngine;

public class wakesupsound_anim_bh : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        music_manager.play_voice("cid_wakes_up", root.player_script.transform.position);
    }

}
