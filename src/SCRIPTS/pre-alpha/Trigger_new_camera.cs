using UnityEngine;

//este script es un componente que se le asigna al trigger que contenga que el objetivo de la camara sea un camera_position(un camera_position de la clase camera_position u otra clase que herede el camera_position
public class Trigger_new_camera : MonoBehaviour {

    public Collider2D col;
    public camera_position new_cam;

    public bool only_imput_blocked;

	bool on_cam;

    void Update()
    {
        
        // With only_imput_blocked, entering is ignored unless input is blocked. Once on_cam is
        // set, tracking goes on so leaving still restores the player camera.
        if ( only_imput_blocked && !on_cam && !root.Input_blocked )
        {

            return;
        }

        if ( col.OverlapPoint( root.player_script.transform.position ) )
        {

            // set_target is called only on entering and leaving, not every frame.
            if (!on_cam)
            {
                root.main_camera_script.set_target(new_cam);

            }

            on_cam = true;

        }
        else
        {

            if ( on_cam )
            {
                root.main_camera_script.set_target(root.player_script.camera_properties);

            }

            on_cam = false;

        }

    }
}
