/*
 * Makes a sprite breathe by easing its uniform scale between its initial x scale and
 * relative_min_scale times that value. It can also drive alpha from the same number.
 */
using UnityEngine;

public class Effect_light_breath : MonoBehaviour {
	
	public bool animate_alpha;
	float scale_max;
	float scale_min;
	public float relative_min_scale = 0.5f;
	public float effect_point_in_time = 1;
	public float speed_effect = 1;
	float time_passed_step;
	
	SpriteRenderer sp_render;
	
	public bool random_start = true;
	
	public bool animate_size = true;
	Vector3 scale_actual;
	
	// Use this for initialization
	void Awake() {

		scale_actual = transform.localScale;
	
		scale_max = scale_actual.x;
		// With initial x 2 and relative 0.5, the range is 1..2, and a phase of 0.5 starts at 1.5.
		scale_min = scale_max * relative_min_scale;

		if (random_start) {
			
			effect_point_in_time = Random.Range(0, 1f);
		}

		scale_actual.y = Mathf.Lerp (scale_min, scale_max,effect_point_in_time);
		// Seeding the timer with the phase makes Update continue from the starting size instead of
		// jumping.
		time_passed_step = effect_point_in_time;
		//calculating the rest of scale values

		scale_actual.x = scale_actual.y;
		if(animate_size)
		transform.localScale = scale_actual;
	
		if(animate_alpha)
		sp_render = GetComponent<SpriteRenderer>();
		

	
	}
	
	// Update is called once per frame
	void Update() {
		

			time_passed_step += Time.deltaTime * speed_effect;

		effect_point_in_time = Mathf.PingPong (time_passed_step, 1f);

		scale_actual.y = Mathf.SmoothStep (scale_min, scale_max, effect_point_in_time);

			
			scale_actual.x = scale_actual.y;
		if(animate_size)
			transform.localScale = scale_actual;

		if(animate_alpha)
			if(sp_render != null)
				calculation.change_alpha(scale_actual.x,sp_render);

	}
}
