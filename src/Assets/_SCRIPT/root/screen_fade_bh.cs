/*
 * Drives a persistent full-screen sprite that fades in to hide a scene change and fades out
 * afterwards. end_scene starts fading toward a named scene. Once alpha has stayed near full for
 * time_to_change seconds, Update asks root to switch scenes and stops further updates by clearing
 * level_rdy. start_scene turns updates back on and fades out, after which the object deactivates
 * itself.
 */
using UnityEngine;

public class screen_fade_bh : MonoBehaviour {
	/// <summary>
	/// slow_start and slow_end scale only the next fade's speed, then reset to 1.
	/// </summary>
	public static float slow_start = 1f, slow_end = 1f, time_to_change;
	public static bool level_rdy = true;
	public GameObject loading_text;
	public loading_object_bh loading_text_script;
	private float speed_fade = 10f; 
	public float slow = 1f;
	private Color col_fadein = Color.black;
	private bool fade;
	private string _new_scene = "main_menu";
	private Transform target;
	private SpriteRenderer sp_render;
	private float _alpha;
	private BoxCollider2D coll;

	public void start_scene(float _slow = 1f) {
		slow = _slow * slow_start;
		slow_start = 1f;
		fade = false;
		coll.enabled = false;
		_alpha = 1;
		level_rdy = true;
		set_loading_text(false);
	}

	public void seek_target(Transform _trans) {
		target = _trans;
		follow_target();
	}

	public void end_scene(string _scene_name, float _slow = 1f) {
		slow = _slow * slow_end;
		slow_end = 1f;
		coll.enabled = true;
		_new_scene = _scene_name;
		fade = true;
		_alpha = 0;
		gameObject.SetActive(true);
	}

	private void Awake() {
		// Survives scene loads so one fader spans the transition, and registers itself with root.
		DontDestroyOnLoad(gameObject);
		root.screen_fader = this;
		coll = GetComponent<BoxCollider2D>();
		sp_render = GetComponent<SpriteRenderer>();
		sp_render.color = col_fadein;
	}

	private void render_color() {
		if (fade) {
			setColor();
		} else {
			setColor(-1);
		}
	}

	private bool fade_is_ready() {
		if (sp_render.color.a >= 0.98f && fade) {
			col_fadein.a = 1f;
			sp_render.color = col_fadein;
			// Counts down only while the sprite is near fully opaque, so the scene change comes
			// after a hold at full colour.
			time_to_change -= Time.deltaTime;
			if (time_to_change <= 0) {
				return true;
			}
		}
		return false;
	}

	private void check_set_unactive() {
		if (!fade) {
			if (sp_render.color.a <= 0.02f) {
				col_fadein = Color.black;
				col_fadein.a = 0f;
				sp_render.color = col_fadein;
				gameObject.SetActive(false);

			}
		}
	}

	private void setColor(int sign = 1) {
		// Example: with speed 10, slow 1 and a 0.016 s frame, alpha moves by 0.16, so a full fade
		// takes about 0.1 s.
		_alpha += speed_fade * Time.deltaTime * sign * slow;
		_alpha = Mathf.Clamp01(_alpha);
        calculation.change_alpha(_alpha, sp_render);
    }

    private void Update() {
		if (level_rdy) {
			follow_target();
			render_color();
			if (fade_is_ready()) {
				level_rdy = false;
				root.confirm_scene_change(_new_scene);
				set_loading_text(true);
			}

			check_set_unactive();
		}

	}

	private void set_loading_text(bool _v) {
		if (root.mobile) {
			loading_text.SetActive(_v);
		}
	}

	public void count_time(float _time) {
		if (root.mobile) {
			loading_text_script.count_time(_time);
		}
	}

	public void follow_target() {
		if (target != null) {
			transform.position = target.position + new Vector3(0, 0, 0.001f);
		}
	}

	public void change_color(Color _newcol) {
		col_fadein = _newcol;
		col_fadein.a = 0f;
		sp_render.color = col_fadein;
	}

}
