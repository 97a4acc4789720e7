/*
 * Moves the camera toward camera_target every frame and eases its orthographic size toward
 * target_zoom, keeping the view inside the rectangle marked by two bound objects. Awake registers
 * the script in root. Start caches z and the Camera, locates the bounds and snaps straight onto
 * the target. set_target lets a camera_position swap the target, speeds and zoom. A decaying
 * tremor offsets the camera back and forth after each move.
 */
using UnityEngine;

public class camera_movement : MonoBehaviour {

    public float orig_z;
    public float camera_speed = 15f;
	public float camera_zoom_speed = 15f;
    public GameObject camera_target;
    public GameObject bot_right_bound;
    public GameObject top_left_bound;

	public float offset_y;
    public float offset_x;

	public float target_zoom = 5.4f;

    public float tremor_x;
    public float tremor_y;
    public float tremor_decay_speed = 1;
    /// <summary>
    /// Flipped after every tremor frame so the shake offset alternates sides.
    /// </summary>
    private int tremor_dir = 1;
    
    private Camera main;

    private float min_x;
    private float max_x;
    private float min_y;
    private float max_y;

    private Vector3 target_position;
    private float distance_to_target;
    private float soft_speed;

    public bool can_move = true;
    public bool soft_movement = true;

	//guarda en cache la posicion del objetivo de la camara
	void update_target_position()
	{

		target_position = camera_target.transform.position;

	}

	//mueve la camara a la posicion del objetivo con el soporte de los sistemas de bordeado,
	//haciendo que la velocidad suavice el movimiento hasta detenerse
	void movement_step()
	{
		
		if ( camera_target != null && can_move)
		{

			update_target_position();


			// Keeps the camera at its starting depth instead of the target's z.
			target_position.z = orig_z;

			if ( soft_movement )
			{
			
				distance_to_target = (transform.localPosition - target_position).magnitude;
				// Speed grows with distance, so the glide slows as it closes in: 2 units away at
				// camera_speed 15 gives 30 units per second, a 0.5 step at 60 fps, which is a
				// quarter of the gap.
				soft_speed = distance_to_target * camera_speed;

				transform.localPosition = check_bounds(Vector3.MoveTowards( transform.localPosition, target_position, soft_speed * Time.deltaTime ));

			}
			else
			{

				transform.localPosition = check_bounds(Vector3.MoveTowards( transform.localPosition, target_position, camera_speed * Time.deltaTime ));

			}

		}

	}

    public void instant()
    {

        instant_zoom();
        instant_movement();

    }

    public void instant_movement()
    {

        if ( camera_target != null && can_move )
		{

            update_target_position();

            target_position.z = orig_z;

    		transform.localPosition = check_bounds(target_position);

    	}

    }

    /// <summary>
    /// Unlike the parameterless overload, this ignores can_move and camera_target, but it still
    /// clamps to the bounds.
    /// </summary>
    public void instant_movement( Vector3 _posi )
    {

        target_position = _posi;

        target_position.z = orig_z;

        transform.localPosition = check_bounds(target_position);

    }

	//realiza el movimiento hacia el zoom objetivo usando la velocidad del zoom
	public void zoom_step()
	{

		if ( main != null )
		{
			
			main.orthographicSize = Mathf.MoveTowards( main.orthographicSize, target_zoom, Time.deltaTime * camera_zoom_speed );


		}

	}

	public void instant_zoom()
	{

		if ( main != null )
		{
			
			main.orthographicSize = target_zoom;

		}

	}

	//la camara se queda con el zoom que tiene en este momento
	public void freze_zoom()
	{

		target_zoom = main.orthographicSize;

	}

	//este metodo se usa para fijar un nuevo camera_position como objetivo de la camara
    public void set_target( camera_position _new_tar, bool _instant = false )
    {

        // The camera_position copies its non-zero speeds, its zoom and itself as the target into
        // this script. With _instant set, the jump happens in the same call.
        _new_tar.set_camera( this );

        if ( _instant )
        {

            instant();

        }

    }

	void Awake () {
		
		root.main_camera_script = this;
		root.screen_fader.seek_target(transform);

	}

	void Start () {
		
		orig_z = transform.position.z;

		main = GetComponent<Camera>();
	
		find_bounds();

        if ( camera_target != null )
        {

            // When following the player, the player's camera_position speeds are reset to the
            // constNames defaults before being applied.
            if ( camera_target == root.player_script.gameObject && root.player_script.camera_properties != null )
            {

                root.player_script.camera_properties.aproach_speed = constNames.DEFAULT_CAMERA_APROACH_SPEED_MULTYPILER;
                root.player_script.camera_properties.zoom_speed = constNames.DEFAULT_CAMERA_ZOOM_SPEED;

                set_target( root.player_script.camera_properties );

            }

            // Snapping here makes the first frame show the target instead of gliding from where
            // the camera was placed in the scene.
            instant_zoom();
            instant_movement();

        }

	}

    public void find_bounds()
    {

        if ( bot_right_bound == null )
        {
            bot_right_bound = GameObject.FindGameObjectWithTag( "camera_bot_right_bound" );

        }

        if ( top_left_bound == null )
        {
            top_left_bound = GameObject.FindGameObjectWithTag( "camera_top_left_bound" );  

        }

        // check_bounds reads both objects, so movement is allowed only when both were found.
        if ( top_left_bound != null && bot_right_bound != null )
        {

            can_move = true;

        }
        else
        {
            
            can_move = false;

        }

    }

    void cache_bounds()
    {

        // top_left gives the minimum x and maximum y, and bot_right gives the maximum x and
        // minimum y. They are reread on every call, so moved bound objects take effect.
        max_x = bot_right_bound.transform.position.x;
        min_x = top_left_bound.transform.position.x;
        min_y = bot_right_bound.transform.position.y;
        max_y = top_left_bound.transform.position.y;

    }

    Vector3 check_bounds( Vector3 _position )
    {

        cache_bounds();

        _position.x = check_bounds( _position.x, min_x, max_x, resolution_manager.camera_width );
        _position.y = check_bounds( _position.y, min_y, max_y, resolution_manager.camera_height );

        return _position;

    }

    /// <summary>
    /// Example with _min 0 and _max 10: a _cam_length of 3 clamps the position to 3..7. A
    /// _cam_length of 6 leaves no room, so the position is centred at 5. If _min is not below _max,
    /// the position is returned unchanged.
    /// </summary>
    float check_bounds( float _posi, float _min, float _max, float _cam_length)
    {

        if ( _min+_cam_length < _max-_cam_length )
        {

            _posi = Mathf.Clamp( _posi, _min+_cam_length, _max-_cam_length );

        }
        else if ( _min < _max )
        {

            _posi = _min + (( _max-_min)/2 );

        }

        return _posi;

    }

    void check_tremor()
    {

        // Each axis loses tremor_decay_speed per second and is held within 0..10. create_tremor's
        // 0.2 at 0.2 per second lasts about one second.
        tremor_x = Mathf.Clamp( tremor_x - ( Time.deltaTime * tremor_decay_speed ), 0, 10  );
        tremor_y = Mathf.Clamp( tremor_y - ( Time.deltaTime * tremor_decay_speed ), 0, 10  );

        // Applied through instant_movement so the shaken position is still clamped; skipped when
        // the bounds are missing.
        if ( top_left_bound != null && bot_right_bound != null )
        {
            instant_movement( transform.localPosition + new Vector3( tremor_x * tremor_dir, tremor_y * tremor_dir, 0   ) );
        }

        tremor_dir*=-1;

    }

    public void create_tremor()
    {

        tremor_decay_speed = 0.2f;

        tremor_x = 0.2f;

    }
	
	void Update () {

		zoom_step();
		movement_step();

        if ( tremor_x > 0 || tremor_y > 0 )
        {

            check_tremor();   

        }
		
	}
}
