/*
 * Shows a three-verb menu at the cursor for the object the player has selected, and reports the
 * chosen verb through verb_coin_action. show places the menu at the mouse, fills the verb and name
 * texts, and keeps it inside a margin of the camera view. OnEnable lays the buttons out around the
 * cursor and freezes camera movement until OnDisable. Update slides the buttons and their
 * colliders into place. A left press picks the verb under the pointer or cancels, and releasing
 * the right button always cancels.
 */
using UnityEngine;
using UnityEngine.UI;

public class verb_menu : MonoBehaviour 
{

	public Collider2D use;
	public Collider2D lookAt;
	public Collider2D talkTo;

    public Collider2D mobile_back_collider;

    public Sprite sp_normal;
	public Sprite sp_use;
	public Sprite sp_lookAt; 
    public Sprite sp_talkTo;

	public string use_text;
	public string talk_text;
	public string look_text;
    public string display_name;
    public string last_text;

	public SpriteRenderer sp_render;

	/// <summary>
	/// The verb under the pointer: "grab", "look", "talk" or "none".
	/// </summary>
	private string action_selected = "none";

	public Game_Character player;

	private Vector3 _posi_pointer;
	private Vector3 last_posi_pointer;

    private bool camera_move_state;

    /// <summary>
    /// Set true in Awake. While it is true, the verb is picked by the mouse-down check in Update,
    /// and the sprite swaps, OnMouseOver and OnMouseUpAsButton are bypassed.
    /// </summary>
    private bool main_sprite_disable = false;

    private GameObject[] mobile_btn = new GameObject[3];

    private Vector3[] btn_position = new Vector3[3];

    /// <summary>
    /// show writes the first four Text components found under the button container: use, look,
    /// talk, then the object name.
    /// </summary>
    private Text[] mobile_text;

    const float z_btn_mobile = -0.01f;
    const float btn_distance_to_center = 3f;
    const float btn_mobile_move_speed = 50;


    const float colluder_mobile_sizex = 2;
    const float colluder_mobile_sizey = 2;

    const float min_mouse_center_x = 0.3f;
    const float max_mouse_center_x = 0.7f;
    const float min_mouse_center_y = 0.3f;
    const float max_mouse_center_y = 0.6f;

    /// <summary>
    /// Fraction of camera_width and camera_height that check_screen_margin keeps clear at each
    /// edge.
    /// </summary>
    const float mobile_screen_margin = 0.25f;
    private void Awake()
    {
        sp_render.sprite = null;
        main_sprite_disable = true;

        // Instantiates the mobile button prefab under this menu. Its first child must hold three
        // buttons, in use, look, talk order.
        GameObject canvas = Instantiate(root.Obj_repo.mobile_btns);

        canvas.transform.parent = transform;
        canvas.transform.localPosition = Vector3.zero;

        GameObject btns = canvas.gameObject.transform.GetChild(0).gameObject;

        mobile_btn[0] = btns.gameObject.transform.GetChild(0).gameObject;
        mobile_btn[1] = btns.gameObject.transform.GetChild(1).gameObject;
        mobile_btn[2] = btns.gameObject.transform.GetChild(2).gameObject;

        mobile_text = btns.GetComponentsInChildren<Text>();

        // Adds a 50 by 50 box, centred on the canvas, as the menu's backdrop collider.
        mobile_back_collider = canvas.gameObject.AddComponent<BoxCollider2D>();
        set_collision_box((BoxCollider2D)mobile_back_collider, 0, 50, 0, 50);
        

    }

    /// <summary>
    /// Clamps the menu position. With camera x at 0 and camera_width 10, x is held between -7.5 and
    /// 7.5, which is 10 less a 25% margin. y is clamped the same way using camera_height.
    /// </summary>
    private void check_screen_margin()
    {
        Vector3 temp_target = transform.position;

        if (transform.position.x < resolution_manager.camera_position.x - resolution_manager.camera_width + resolution_manager.camera_width * mobile_screen_margin)
            temp_target.x = resolution_manager.camera_position.x - resolution_manager.camera_width + resolution_manager.camera_width * mobile_screen_margin;

        if (transform.position.x > resolution_manager.camera_position.x + resolution_manager.camera_width - resolution_manager.camera_width * mobile_screen_margin)
            temp_target.x = resolution_manager.camera_position.x + resolution_manager.camera_width - resolution_manager.camera_width * mobile_screen_margin;

        if (transform.position.y < resolution_manager.camera_position.y - resolution_manager.camera_height + resolution_manager.camera_height * mobile_screen_margin)
            temp_target.y = resolution_manager.camera_position.y - resolution_manager.camera_height + resolution_manager.camera_height * mobile_screen_margin;

        if (transform.position.y > resolution_manager.camera_position.y + resolution_manager.camera_height - resolution_manager.camera_height * mobile_screen_margin)
            temp_target.y = resolution_manager.camera_position.y + resolution_manager.camera_height - resolution_manager.camera_height * mobile_screen_margin;

        transform.position = temp_target;
    }

    private void set_mobile_btns_position()
    {

        if (!main_sprite_disable)
            return;

        // The buttons restart at the menu centre each time the menu is enabled, so Update slides
        // them out to their targets.
        mobile_btn[0].transform.localPosition = new Vector3(0, 0, z_btn_mobile);
        mobile_btn[1].transform.localPosition = new Vector3(0, 0, z_btn_mobile);
        mobile_btn[2].transform.localPosition = new Vector3(0, 0, z_btn_mobile);

        // Default layout: use on the left, look above, talk on the right, each 3 units from the
        // centre.
        btn_position[0] = new Vector3(-btn_distance_to_center, 0, z_btn_mobile);
        btn_position[1] = new Vector3(0, btn_distance_to_center, z_btn_mobile);
        btn_position[2] = new Vector3(btn_distance_to_center, 0, z_btn_mobile);

        Vector2 mouse_position = resolution_manager.mouse_position_as_percentage;

        // Near the left edge, all three buttons go right or up: use up, look up-right, talk right.
        // The right-edge case mirrors this.
        if (mouse_position.x < min_mouse_center_x)
        {
            btn_position[0] = new Vector3(0, btn_distance_to_center, z_btn_mobile);
            btn_position[1] = new Vector3(btn_distance_to_center, btn_distance_to_center, z_btn_mobile);
            btn_position[2] = new Vector3(btn_distance_to_center, 0, z_btn_mobile);
        }

        if (mouse_position.x > max_mouse_center_x)
        {
            btn_position[0] = new Vector3(0, btn_distance_to_center, z_btn_mobile);
            btn_position[1] = new Vector3(-btn_distance_to_center, btn_distance_to_center, z_btn_mobile);
            btn_position[2] = new Vector3(-btn_distance_to_center, 0, z_btn_mobile);
        }

        // Near the top, the first two buttons flip below. Example: a cursor at (0.2, 0.8) gives
        // (0,3), (3,3), (3,0), which becomes (0,-3), (3,-3), (3,0).
        if (mouse_position.y > max_mouse_center_y)
        {
            btn_position[0] = new Vector3(btn_position[0].x, -btn_position[0].y, z_btn_mobile);
            btn_position[1] = new Vector3(btn_position[1].x, -btn_position[1].y, z_btn_mobile);
        }
    }

    private void animate_mobile_btn()
    {

        if (!main_sprite_disable)
            return;

        // MoveTowards advances up to 50 units per second, so a 3-unit move takes about 0.06 s.
        mobile_btn[0].transform.localPosition = Vector3.MoveTowards(mobile_btn[0].transform.localPosition, btn_position[0], btn_mobile_move_speed * Time.deltaTime);
        mobile_btn[1].transform.localPosition = Vector3.MoveTowards(mobile_btn[1].transform.localPosition, btn_position[1], btn_mobile_move_speed * Time.deltaTime);
        mobile_btn[2].transform.localPosition = Vector3.MoveTowards(mobile_btn[2].transform.localPosition, btn_position[2], btn_mobile_move_speed * Time.deltaTime);

        // The casts require each verb collider to be a BoxCollider2D. Every frame, each one is
        // re-centred on its button as a 2 by 2 box, replacing the layout set in Start.
        set_collision_box((BoxCollider2D)use, mobile_btn[0].transform.localPosition.x, colluder_mobile_sizex, mobile_btn[0].transform.localPosition.y, colluder_mobile_sizey);
        set_collision_box((BoxCollider2D)lookAt, mobile_btn[1].transform.localPosition.x, colluder_mobile_sizex, mobile_btn[1].transform.localPosition.y, colluder_mobile_sizey);
        set_collision_box((BoxCollider2D)talkTo, mobile_btn[2].transform.localPosition.x, colluder_mobile_sizex, mobile_btn[2].transform.localPosition.y, colluder_mobile_sizey);

    }

	// Use this for initialization
	void Start () 
    {

        set_initial_position();
        set_collision_boxes();
		hide ();
	}

    private void set_collision_boxes()
    {
        set_collision_box((BoxCollider2D)use, -0.8737183f, 1.043536f, 0.01065111f, 2.389948f);
        set_collision_box((BoxCollider2D)lookAt, -0.006687164f, 0.76f, 0.01065063f, 2.45524f);
        set_collision_box((BoxCollider2D)talkTo, 0.8088112f, 0.9762597f, 0.006569862f, 2.365461f);
    }

    private void set_collision_box(BoxCollider2D _col, float _xoff, float _xsize, float _yoff, float _ysize)
    {
        _col.offset = new Vector2(_xoff, _yoff);
        _col.size = new Vector2(_xsize, _ysize);
    }

    private void set_initial_position()
    {
        Vector3 menu_position = transform.localPosition;
        // Sets z to the camera's z plus 2.
        menu_position.z = Camera.main.transform.position.z + 2;
        transform.localPosition = menu_position;
    }

	/// <summary>
	/// Clears the hover text last written by check_collision, then deactivates, which runs
	/// OnDisable's camera restore.
	/// </summary>
	public void hide()
	{
        root.text_manager.txt_mouse.clear(last_text);
        last_text = "none";

        gameObject.SetActive (false);
	}

	/// <summary>
	/// Activating the menu runs OnEnable first, which lays out the buttons from the current mouse
	/// position. Then the menu moves to the mouse in world space, keeping its own z. It reads the
	/// selected object's localized verb texts and name, highlights any verb already under the
	/// pointer, and clamps itself into the margin.
	/// </summary>
	public void show(Game_Character _player)
	{
		gameObject.SetActive (true);
		player = _player;

		Vector3 _pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);

		_pos.z = transform.position.z;

		transform.position = _pos;
		use_text = player.script_obj_selected.Text_command_display_use;
		look_text = player.script_obj_selected.Text_command_display_lookat;
		talk_text = player.script_obj_selected.Text_command_display_talkto;
        display_name = player.script_obj_selected.Display_name;

        _posi_pointer = _pos;
        check_mouse_collision();

        check_screen_margin();

        mobile_text[0].text = use_text;
        mobile_text[1].text = look_text;
        mobile_text[2].text = talk_text;
        mobile_text[3].text = display_name;
	}


	void OnMouseOver()
	{
        if (main_sprite_disable)
            return;

		_posi_pointer = Camera.main.ScreenToWorldPoint (Input.mousePosition);


		// Re-tests only when the pointer has moved.
		if(_posi_pointer != last_posi_pointer)
		{
			last_posi_pointer = _posi_pointer;
            check_mouse_collision();
		}
	}

    private void check_mouse_collision()
    {
        check_collision(use, _posi_pointer, "grab", sp_use, use_text);
        check_collision(lookAt, _posi_pointer, "look", sp_lookAt, look_text);
        check_collision(talkTo, _posi_pointer, "talk", sp_talkTo, talk_text);
    }

	/// <summary>
	/// When main_sprite_disable is set, leaving the menu only clears the text and selection; the
	/// menu stays open.
	/// </summary>
	void OnMouseExit()
	{

        if (main_sprite_disable)
        {
            root.text_manager.txt_mouse.clear(last_text);
            last_text = "none";
            action_selected = "none";
            return;
        }
        else
            cancel();
	}


    private void cancel()
    {
        // A far-off sentinel forces the next OnMouseOver to treat the pointer as moved.
        last_posi_pointer = new Vector3(9999, 9999, 9999);
        if (!main_sprite_disable)
            sp_render.sprite = sp_normal; 
        
        action_selected = "none";

        // Clears the player's pending action before hiding.
        root.player_script.clean_character_actions();
        hide();
    }

	/// <summary>
	/// Tests run in the order use, look, talk, so where colliders overlap the last hit wins. The
	/// text is the verb text, a space and the object name, written only when it differs from what
	/// is shown.
	/// </summary>
	private void check_collision(Collider2D _coll, Vector3 _posi, string _action, Sprite _sp, string _text = "")
	{
		if (_coll.OverlapPoint (_posi)) 
		{
            action_selected = _action;
            if (!main_sprite_disable)
            {
                sp_render.sprite = _sp;
            }

            last_text = _text + " " + display_name;

            if(root.text_manager.txt_mouse.real_text!=last_text)
                root.text_manager.txt_mouse.Text = last_text;

		}
	}

	void OnMouseUpAsButton()
	{
        if (main_sprite_disable)
            return; 
		player.verb_coin_action (action_selected);
		hide ();
	}

    void Update()
    {

        // Releasing the right button cancels from any state.
        if (Input.GetMouseButtonUp(1))
            cancel();

        // Left press: resets the selection and hit-tests the colliders at the pointer. It then
        // sends the verb and hides, or cancels if nothing was hit.
        if (main_sprite_disable)
            if (Input.GetMouseButtonDown(0))
            {
                _posi_pointer = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                action_selected = "none";
                check_mouse_collision();
                
                if (action_selected == "none")
                {
                    cancel();
                }
                else
                {
                    player.verb_coin_action(action_selected);
                    hide();
                }

            }

        // The buttons animate every frame while the menu is active.
        animate_mobile_btn();

        
    }

	void OnEnable()
	{
        set_mobile_btns_position();

        if (root.main_camera_script == null)
            return;

        // Remembers whether the camera could move and freezes it. OnDisable restores movement only
        // if it had been allowed.
        camera_move_state = root.main_camera_script.can_move;

        if (camera_move_state)
            root.main_camera_script.can_move = false;
	}

	void OnDisable()
	{
        // Without a main camera script nothing was frozen, so there is nothing to restore.
        if (root.main_camera_script == null)
            return;

        if (camera_move_state)
            root.main_camera_script.can_move = camera_move_state;
	}

}
