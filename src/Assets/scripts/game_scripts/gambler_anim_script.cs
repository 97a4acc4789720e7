/*
 * throwdice and seekdice set the animator's dice bool to true and false; nodice hides the dice
 * object.
 */
using UnityEngine;

public class gambler_anim_script: MonoBehaviour 
{
    public Animator gambler_anim;
    public GameObject dice;

    private void throwdice()
    {
        gambler_anim.SetBool("dice", true);
    }

    private void seekdice()
    {
        gambler_anim.SetBool("dice", false);
    }

    private void nodice()
    {
        dice.SetActive(false);
    }
}
