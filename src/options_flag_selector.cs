/*
 * Shows the flag sprite for the selected text or voice language, polling root each frame and
 * swapping sprites only when the index changes.
 */
using UnityEngine;

public class options_flag_selector : MonoBehaviour {

	public Sprite[] flags;
	public bool text_flag=true;
	int flag_indx;
	int last_indx;

	SpriteRenderer sp_render;

	// Use this for initialization
	void Start () {
		sp_render = this.GetComponent<SpriteRenderer> ();
		check_flag_change ();
	}
	
	// Update is called once per frame
	void Update () {
		check_flag_change ();
	}

	void check_flag_change() {
		if (text_flag) {
			flag_indx = root.language_selected;
		} else {
			flag_indx = root.voice_selected;
		}

		// Indexes past the end of the flag array are ignored. last_indx starts at 0, so an index
		// of 0 at start keeps the renderer's current sprite.
		if (flags.Length > flag_indx) {
			if (last_indx != flag_indx) {
				last_indx = flag_indx;
				sp_render.sprite = (flags [flag_indx]);
			}
		}
	}
}
