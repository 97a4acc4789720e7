/*
 * Makes an object hover around the position it had in Awake, using independent back-and-forth
 * swings on x and y.
 */
using UnityEngine;

public class Effect_fly_movement : MonoBehaviour {

	public float eff_time;
	
	public float speed_multiplier = 1;
	public float speed_x = 2f; //mod on how fast he do the flight
	public float speed_y = 2f; //mod on how fast he do the flight
	public float amp_x = 1f;//flight hight
	public float amp_y = 1f;//flight hight
	float offset_y;//flight height modifier
	float offset_x;//flight height modifier

	public bool  random_speed;
	
	float effect_point_in_time_x;
	float effect_point_in_time_y;
	public bool random_effect_time;

	Vector3 origin_position;
	
	TrailRenderer tr;
	SpriteRenderer sp_rend;
	
	void Awake() {

		tr = GetComponent<TrailRenderer>();
		sp_rend = GetComponent<SpriteRenderer>();

		if (tr != null && sp_rend != null) {


			// The trail takes the sprite's sorting layer and order, so both draw at the same
			// depth.
			tr.sortingLayerName = sp_rend.sortingLayerName;
			tr.sortingOrder = sp_rend.sortingOrder;
		
		}


		origin_position = transform.position;
	
		if(random_speed)
		{
			
			// With amp 1, the random speed falls between 5 and 7, so a larger amplitude also means
			// a faster swing.
			speed_y = amp_y * 5  + Random.Range(0,amp_y*2);
			speed_x = amp_x * 5  + Random.Range(0,amp_x*2);
		
		}

		if (random_effect_time)
			eff_time = Random.Range(0,eff_time);
	}

	void Update()
	{
		eff_time += Time.deltaTime * speed_multiplier;
		// PingPong keeps the phase within 0..1, and SmoothStep maps it to -amp..amp with easing at
		// both ends. For example, eff_time 0.25 and speed 2 give phase 0.5, which is offset 0, the
		// centre of the swing.
		effect_point_in_time_x = Mathf.PingPong(eff_time * speed_x, 1);
		effect_point_in_time_y = Mathf.PingPong(eff_time * speed_y, 1);

		offset_x =  Mathf.SmoothStep(-amp_x,amp_x,effect_point_in_time_x);
		offset_y = Mathf.SmoothStep(-amp_y,amp_y,effect_point_in_time_y);

		// The position is rebuilt from origin_position every frame, so moving this transform
		// elsewhere is overwritten.
		transform.position = origin_position + new Vector3(offset_x,offset_y,0);
		
		
		
	}
	
}
