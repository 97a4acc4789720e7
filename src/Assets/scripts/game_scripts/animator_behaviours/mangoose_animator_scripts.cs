/*
 * Animation-event handlers. One forwards to the shared Interactable_mangoose instance's
 * wallet_fall; the other starts a 0.2 camera tremor that decays at 0.2.
 */
using UnityEngine;

public class mangoose_animator_scripts : MonoBehaviour {

    public void wallet_fall()
    {
        Interactable_mangoose.instance.wallet_fall();
    }

    public void create_tremor()
    {
        root.main_camera_script.tremor_decay_speed = 0.2f;
        root.main_camera_script.tremor_x = 0.2f;
    }
	
}
