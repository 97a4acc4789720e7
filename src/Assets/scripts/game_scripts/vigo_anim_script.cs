/*
 * activate_energy sets both vigo's energy bool and the energy animator's active bool;
 * deactivate_energy clears only the latter.
 */
using UnityEngine;

public class vigo_anim_script : MonoBehaviour 
{
    public Animator energy_anim;
    public Animator vigo_anim;

    public void activate_energy()
    {
        //Turn on Vigo mirror.
        vigo_anim.SetBool("energy", true);
        energy_anim.SetBool("active", true);
    }

    public void deactivate_energy()
    {
        energy_anim.SetBool("active", false);
    }
}
