/*
 * Shows one dialog option as text over a background sprite and reports its index to the owning
 * Dialog_tree when chosen. Init sets the text, font size and index, then sizes everything through
 * check_text_size. next_offset tells create_UI where the following button starts. Mouse messages
 * arrive directly or through a forwarding collider.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_dialog_bh : MonoBehaviour, Iclick_target_parent {
	public Text display_text;
	public GameObject background;
	float Text_scale{
		get{
			return text_size.localScale.x;
		}
	}
	float text_width;
	float text_height;
	float y_position_offset;

	public int item_indx;

	public RectTransform text_size;

	Dialog_tree parent_tree;
	bool is_bottom_diag = false;
	bool has_been_presed = false;

	const float bottom_diag_margin = 0.5f;

	bool mobile;

	bool is_ready;
	public void Init(Dialog_tree _parent_tree, string _display_text, int _indx, float _y_offset = 0){
		mobile = true;
		y_position_offset = _y_offset;
		set_text = _display_text;
		item_indx = _indx;
		parent_tree = _parent_tree;
		display_text.fontSize = root.text_size_actual;
		if (mobile == true) {
			// The font uses the base size only when the camera aspect is exactly 4:3; any other
			// aspect adds 15.
			if (resolution_manager.camera_current_aspect == 4f / 3f) {
				display_text.fontSize = root.text_size_actual;
			} else {
				display_text.fontSize = root.text_size_actual + 15;
			}
		}
		if(_y_offset <= 0){
			is_bottom_diag = true;
		}
		check_text_size ();
	}

	public void change_back_alpha(float _a){
		var _renderer = background.GetComponent<SpriteRenderer>();
		if(_renderer != null){
			calculation.change_alpha (_a,_renderer );
		}
	}
	public void change_back_color(Color _c){
		var _renderer = background.GetComponent<SpriteRenderer>();
		if(_renderer != null){
			_renderer.color = _c;
		}
	}



	public float next_offset(){return text_height + y_position_offset;}
	
	public void check_text_size(){
		text_width = (resolution_manager.Default_camera_width * 2f) * 0.8f;
		// Height is read twice. The sizeDelta set in between gives the text its width, so the
		// second read measures the wrapped text. Sizes are divided by Text_scale because the rect
		// is in unscaled units.
		text_height = display_text.preferredHeight * Text_scale;
		text_size.sizeDelta = new Vector2(text_width/Text_scale,  text_height/Text_scale);
		text_height = display_text.preferredHeight * Text_scale;
		if (mobile == true) {

		}
		text_height += constNames.BTN_DIALOG_MIN_MARGIN_MOBILE;
		// Only the first button, created at offset 0, gets bottom_diag_margin of extra height and
		// has its text moved up by that amount.
		if (is_bottom_diag) {
			text_height += bottom_diag_margin;
			text_size.transform.Translate (0,bottom_diag_margin,0);
		}
		text_size.sizeDelta = new Vector2(text_width/Text_scale,  text_height/Text_scale);
		// For example, with Default_camera_width 8 the background is 16 wide and the text box is
		// 80% of that, 12.8.
		background.transform.localScale = new Vector3 ((resolution_manager.Default_camera_width * 2f), text_height,1);
	}

	Color Text_color{
		get{return display_text.color;}
		set{display_text.color = value;}
	}
	public Color text_normal_color = Color.white;
	public Color text_hightlight_color = Color.yellow;

	public string set_text{
		set{
			if(root.cat_mode == false){display_text.text = value;}
			else{display_text.text = root.get_cat_text(value);}
		}
	}

	void button_action(){
		// has_been_presed lets a button select at most once, because the release-over path and
		// OnMouseUpAsButton can both fire.
		if (has_been_presed == false) {
			parent_tree.select_item(item_indx);
			has_been_presed = true;
		}
	}
	public void OnMouseUpAsButton(){
		button_action ();
	}
	public void OnMouseUp(){
		if (mobile == true) {
		}
	}

	public void OnMouseOver(){
		if (mobile == true) {
			// On mobile, a choice is made by releasing over a highlighted button; the highlight
			// comes from OnMouseDown or from a held drag into the button.
			if (Text_color == text_hightlight_color) {

				if (Input.GetMouseButton(0) == false) {
					button_action ();
				}
			}
		}
	}
	public void OnMouseEnter(){
		if (mobile == true) {
			// For 0.1 s after enabling, set by OnEnable and wait_a_little, entering the button
			// does not highlight it.
			if (is_ready == false) {
				return;
			}
			if (Input.GetMouseButton (0) == true) {
				Text_color = text_hightlight_color;
			}
		} else {
			Text_color = text_hightlight_color;
		}
	}
	public void OnMouseExit(){
		Text_color = text_normal_color;
	}
	public void OnMouseDown(){
		Text_color = text_hightlight_color;
	}
	void OnEnable(){
		is_ready = false;
		Invoke ("wait_a_little", 0.1f);
	}
	void wait_a_little(){
		is_ready = true;
	}
}
