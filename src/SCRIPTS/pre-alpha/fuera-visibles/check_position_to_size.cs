/*
 * Places the object relative to the camera view and can rescale it with the camera's height. The
 * edge flags push it away from resolution_manager.camera_position by camera_height or
 * camera_width. Update repeats the placement when update_position is set and rescales every frame
 * when scale_with_camera is set.
 */
using UnityEngine;

public class check_position_to_size : MonoBehaviour {

	public bool top;
	public bool bottom;
	public bool right;
	public bool left;

	public bool update_position;

	public bool scale_with_camera;
	public bool keep_same_y = false;
	public bool keep_same_x = false;

	float camera_scale_start;
	float _calc_scale;

	Vector3 _newpos;
	Vector3 _newscale;
    Vector3 scale_start;

	public GameObject back_hidder;

	public float scale_start_modifier_4_3_resolution = 0.87f;

	// Use this for initialization
	void Awake () {
		
		scale_start = gameObject.transform.localScale;
		// Baseline for scaling: at the default camera height, the scale equals the Awake scale.
		camera_scale_start = resolution_manager.Default_camera_height;

		if ( top || bottom || right || left  )
		{
			corrige_position();
		}

	}

	public void corrige_position()
	{
		
		// Starts at the camera position with the object's own z. The flags add up, so top and
		// bottom together cancel.
		_newpos = resolution_manager.camera_position;
		_newpos.z = gameObject.transform.position.z;

        if (keep_same_y)
        {

            _newpos.y = gameObject.transform.position.y;

        }

        if ( keep_same_x)
        {

            _newpos.x = gameObject.transform.position.x;

        }

		if ( top )
		{

			_newpos.y+=resolution_manager.camera_height;

		}

		if ( bottom )
		{

			_newpos.y+=-resolution_manager.camera_height;

		}

		if ( right )
		{

			_newpos.x+=resolution_manager.camera_width;

		}

		if ( left )
		{

			_newpos.x+=-resolution_manager.camera_width;

		}

		gameObject.transform.position = _newpos;

	}

	void check_scale()
	{
		
		if ( scale_with_camera )
		{
			
			// Example: a default height of 5 and a current height of 6 give 1.2 times the Awake
			// scale.
			_calc_scale = resolution_manager.camera_height/camera_scale_start;

			_newscale.x = _calc_scale * scale_start.x;
    		_newscale.y = _calc_scale * scale_start.y;
    		_newscale.z = _calc_scale * scale_start.z;

    		// At a 4:3 aspect with back_hidder set, the scale is also multiplied by
    		// scale_start_modifier_4_3_resolution and back_hidder is shown.
    		if ( resolution_manager.camera_current_aspect == 4f / 3f && back_hidder != null )
			{

				_newscale.x *=scale_start_modifier_4_3_resolution;
    			_newscale.y *=scale_start_modifier_4_3_resolution;
    			_newscale.z *=scale_start_modifier_4_3_resolution;

    			back_hidder.SetActive(true);	

			}

    		gameObject.transform.localScale = _newscale;

		}

	}

	// Update is called once per frame
	void Update () {
		
		if ( update_position )
		{
			corrige_position();
		}

		check_scale();

	}
}
