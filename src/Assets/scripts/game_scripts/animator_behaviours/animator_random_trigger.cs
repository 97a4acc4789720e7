/*
 * On state entry, with probability chance, picks one of the triggers at random. On state exit it
 * fires that trigger, so the emote plays after the current state ends. doEmote is cleared once the
 * trigger has fired.
 */
using UnityEngine;

public class animator_random_trigger : StateMachineBehaviour {

    public string[] triggers;
    public float chance = 1;
    private bool doEmote = false;
    private int _indx;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (Random.Range(0, 1f) < chance)
        {
            doEmote = true;
            _indx = Random.Range(0, triggers.Length);
        }
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (doEmote)
        {
           
            animator.SetTrigger(triggers[_indx]);
            doEmote = false;
        }
    }
}
