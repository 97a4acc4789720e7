/*
 * Sets every listed animator layer to new_weigth. This happens when the state is entered, or on
 * state exit when change_on_Enter is false. All layers get the same weight.
 */
using UnityEngine;

public class change_animator_layer_status :StateMachineBehaviour
{
    public int[] layers;
    public float new_weigth;
    public bool change_on_Enter = true;

    private void change_status(Animator animator)
    {
        foreach (int _i in layers)
            animator.SetLayerWeight(_i, new_weigth);
    }

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (change_on_Enter)
            change_status(animator);
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (!change_on_Enter)
            change_status(animator);
    }



}
