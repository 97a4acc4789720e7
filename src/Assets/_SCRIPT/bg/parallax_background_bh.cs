/*
 * Each frame, moves the object to the main camera's x and y scaled by a strength factor.
 */
using UnityEngine;

public class parallax_background_bh : MonoBehaviour {
	public float parallax_strenght;
	private Vector2 _new_position;

	private void Start() {
		render_position();
	}
	
	private void Update() {
		render_position();
	}

	private void render_position() {
		_new_position = root.main_camera_script.transform.position;
		// Example: strength 0.5 with the camera at x 10 puts the object at x 5.
		_new_position.x *= parallax_strenght;
		_new_position.y *= parallax_strenght;
		transform.position = _new_position;

	}
}
