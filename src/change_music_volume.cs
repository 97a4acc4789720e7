/*
 * Turns a horizontal bar into a volume slider. While the mouse is held on it, the bar's x scale
 * follows the mouse and becomes the volume, which is passed to music_manager each frame.
 */
using UnityEngine;

public class change_music_volume : MonoBehaviour {
	bool isDown;
	public Transform bar;

	float ancho;
	float pos_mouse;

	public float volumen=1;

	// Use this for initialization
	void Start () {
		// Bar width in world units, taken before the scale is set from the loaded volume.
		ancho = bar.GetComponent<Renderer>().bounds.size.x;
		get_volume ();
		bar.localScale = new Vector3 (volumen, 1, 1);
	}
	
	// Update is called once per frame
	void Update () {
		if (isDown) {
			// Distance from the bar's origin to the mouse; e.g. width 2 and distance 0.5 give a
			// scale and volume of 0.25, left of the origin gives 0, and beyond the width gives 1.
			pos_mouse = Camera.main.ScreenToWorldPoint (Input.mousePosition).x - bar.position.x;
			if (pos_mouse > 0 && pos_mouse < ancho) {
				bar.localScale = new Vector3 (pos_mouse/ancho, 1, 1);
			} else if (pos_mouse < 0) {
				bar.localScale = new Vector3 (0, 1, 1);
			} else {
				bar.localScale = new Vector3 (1, 1, 1);
			}
			volumen = bar.localScale.x;
			set_volume ();
		}
	}

	public virtual void get_volume() {
		volumen = music_manager.get_music_volume ();
	}

	public virtual void set_volume() {
		music_manager.set_music_volume (volumen);
	}

	void OnMouseDown(){
		isDown = true;
	}

	void OnMouseUp(){
		isDown = false;
	}

	void OnMouseEnter() {}

	void OnMouseExit() {}
}
