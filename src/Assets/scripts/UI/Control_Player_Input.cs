/*
 * Turns clicks on this object into player walks while input is free, and into dialog skips while
 * input is blocked and text is playing. Blocking or unblocking through Input_blocked also hides or
 * shows the game UI and inventory and moves this object in depth.
 */
using UnityEngine;

public class Control_Player_Input : MonoBehaviour {
	GameObject character;
	Game_Character character_movement_script;
	Vector3 mouse_position;

	public bool no_inventory;
	bool input_blocked;

	public bool Input_blocked
	{
		get
		{
			return input_blocked;
		}
		set
		{
			set_block_input (value);
		}
	}

	void Awake() {
		root.player_input_controller = this; //warning this overlaps if theres two instances of this script ughhh
	}

	void Start () {
		character = GameObject.FindGameObjectWithTag ("Player");
		if (character == null) {
			// Without a Player-tagged object, only this component is removed.
			Destroy (this);
			return;
		}
		Camera.main.nearClipPlane = -100;
		character_movement_script = root.player_script; //findar el player forzado
		root.player_script.check_starting_cutscene ();

		// Read after check_starting_cutscene, so a block set during that call skips the initial
		// UI.
		if (!input_blocked) {
			set_initial_position ();
			show_UI ();
		}
	}

	void set_initial_position(){
		transform.localPosition = new Vector3 (0f,0f, 90f);
	}
	void set_block_input(bool _b = false){
		if (_b == true) {
			input_blocked = true;
			transform.localPosition = Vector3.zero + new Vector3(0f,0f,1f);
			hide_UI ();
		} else {
			input_blocked = false;
			set_initial_position ();
			show_UI ();
		}
	}
	void show_UI(){
		root.game_ui.gameObject.SetActive(true);
		root.game_ui.check_position ();
		if (!no_inventory) {
			root.inventory.Enable ();
		}
		root.player_script.clean_character_actions ();
	}

	void hide_UI(){
		root.game_ui.gameObject.SetActive(false);
		root.text_manager.txt_mouse.clear(root.text_manager.txt_mouse.Text);
		root.inventory.Disable ();
	}

	void OnMouseDown(){

	}

	void OnMouseUpAsButton () {
		player_click ();
	}

	public void player_click() {
		if (!input_blocked) {
			mouse_position = calculation.get_mouse_position ();
			character_movement_script.walk_to (mouse_position, true);
		}
		else if(root.text_manager.talking){
			try_to_skip_dialog();
		}
	}

	/// <summary>
	/// Deselecting an item and skipping dialog are independent, so one right click can do both.
	/// </summary>
	public void player_right_click(){
		if (root.inventory.has_item_selected ()) {
			root.inventory.deselect_item ();
			root.reset_mouse_enter ();
		}
		if(root.text_manager.talking){
			try_to_skip_dialog();
		}

	}

	void try_to_skip_dialog(){
		root.text_manager.skip_to_next_item ();
	}

	void Update () {
		// Unity's OnMouse messages report only the primary button, so the right button is polled
		// every frame.
		if(Input.GetMouseButtonUp(1)){
			player_right_click ();
		}
	}
}
