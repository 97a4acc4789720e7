using UnityEngine;

//camera_position representa cualquier objetivo que asigne configuraciones a la camara principal,
//este script se adjunta a cualquier objeto que quieras poder setear como el objetivo
//de un camera_movement(la camara principal)
//para que la camara cambie sus configuraciones automaticamente al enfocarse en este camera_position
public class camera_position : MonoBehaviour {

    public float aproach_speed;
    public float zoom_speed;

    public float new_zoom = 5.4f;

    public float get_zoom()
    {

        return new_zoom;

    }

    /// <summary>
    /// Order is approach speed first, then zoom speed.
    /// </summary>
    public float[] get_speed()
    {

        return new float[] { aproach_speed, zoom_speed };

    }

    public void set_camera( camera_movement _camera )
    {
        
        // A zero speed keeps the camera's current speed. Zoom and target are always applied.
        if ( aproach_speed != 0 )
        {
        
            _camera.camera_speed = aproach_speed;

        }

        if ( zoom_speed != 0 )
        {

            _camera.camera_zoom_speed = zoom_speed;    

        }
        
        _camera.target_zoom = new_zoom;
        _camera.camera_target = gameObject;

    }

}
