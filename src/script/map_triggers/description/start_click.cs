/*
 * Loads save data and the snapshot sprites and starts menu music on Awake, then waits for a click
 * on this object or for one second to pass. The click disables this collider, enables the listed
 * colliders, zooms the camera and starts fading the sprites in at 1.5 alpha per second.
 */
using UnityEngine;


public class start_click : MonoBehaviour {
	public SpriteRenderer[] sp_render_array;
	private float alpha_init;
	private const float speed_alpha=1.5f;
	bool fade_in;
	public BoxCollider2D[] colliders;
	public BoxCollider2D self_collider;

	public Effect_zoom_camera cam_zoom_script;

	bool has_click;
	float expire_timer=1;
	[HideInInspector]
	public Sprite[] snapshots = new Sprite[6];

	// Use this for initialization
	void Awake () {
		saveload_bh.Load ();//load ach_data
		load_snapshots ();
		// start main menu music
		root.play_music("music_main_menu", true);
	}

	void load_snapshots(){
		for (int i = 0; i < snapshots.Length; i++) {
			snapshots [i] = saveload_bh.get_snapshot (i);
		}
	}

	//================fade in==============================
	void Update () {
		// has_click gates the timer, so the automatic click fires at most once, and a real click
		// first stops it.
		if (!has_click) {//first time you click the trigger is disabled and camera zoom
			expire_timer-=Time.deltaTime;
			if(expire_timer<0){
				OnMouseUpAsButton ();
			}
		}
		if (fade_in==true) {
			// Alpha rises until it reaches 1; at 1.5 per second, from 0 this takes about two
			// thirds of a second.
			if (alpha_init<1) {
				alpha_init=alpha_init+speed_alpha*Time.deltaTime;
				change_alpha();
			}
		} else 
		if (alpha_init>0) {
			alpha_init=alpha_init-speed_alpha*Time.deltaTime;
			change_alpha();
			
		}
	}

	void change_alpha(){
		foreach (SpriteRenderer sp_rend in sp_render_array) {
			calculation.change_alpha (alpha_init,sp_rend);
		}
	}

	void OnMouseUpAsButton () {
		//prevent new input
		self_collider.enabled=false;
		//enable all
		foreach (BoxCollider2D _col in colliders) {
			_col.enabled=true;
		}
		cam_zoom_script.set_zoom (5.4f);
		fade_in = true;
		has_click = true;
	}
}
