/*
 * Resets named animator parameters: bools to false, and floats and integers to 0. It runs on state
 * entry when disable_on_enter is set, and on state exit otherwise. Each of the three lists is
 * walked in full on every call, and an empty list changes nothing.
 */
using UnityEngine;

public class disable_animator_vars : StateMachineBehaviour
{
    public bool disable_on_enter;
    public string[] bool_list;
    public string[] float_list;
    public string[] int_list;

    private void disable_vars(Animator animator)
    {
        //bool
        for (int i = 0; i < bool_list.Length; i++)
            animator.SetBool(bool_list[i], false);

        //Float
        for (int i = 0; i < float_list.Length; i++)
            animator.SetFloat(float_list[i], 0);

        //Int
        for (int i = 0; i < int_list.Length; i++)
            animator.SetInteger(int_list[i], 0);
    }

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (disable_on_enter)
            disable_vars(animator);
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (!disable_on_enter)
            disable_vars(animator);
    }

}
