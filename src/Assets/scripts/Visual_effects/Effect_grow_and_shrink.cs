/*
 * Pulses an object's scale, reversing direction every time_change_direction seconds and clamping
 * between scale_min and scale_max. The x scale follows y, and z keeps its starting value.
 */
using UnityEngine;

public class Effect_grow_and_shrink : MonoBehaviour {

	public float scale_max;
	public float scale_min;
	public float time_change_direction;
	public float effect_speed;

	[HideInInspector]
	public float time_passed_step;
	[HideInInspector]
	public Vector3 scale_actual;
	
	public float random_start_multipiler = 0.5f;
	public float cushion_multipiler = 1;
	
	public bool cushioned_movement = true;
	public bool random_start = true;
	public bool start_moving_up = true;
	
	public float cushion_step = 1;
	public float min_cushion_step = 0.2f;
	// Use this for initialization
	public virtual void Start () {
	
		// Flipping the sign here makes the first phase shrink instead of grow.
		if(!start_moving_up)
			effect_speed *= -1;
		
		
		
		scale_actual = transform.localScale;
		if(random_start)
		{
		
		

			// With x scale 2 and a multiplier of 0.5, scale_max is picked in 2..3 and scale_min in
			// 1..2, and the start size lies between them.
			scale_max = Random.Range(scale_actual.x ,scale_actual.x + scale_actual.x * random_start_multipiler);
			scale_min = Random.Range(scale_actual.x - scale_actual.x * random_start_multipiler,scale_actual.x);
			
			scale_actual.y = Random.Range(scale_min,scale_max);
			
			// A zero speed would never move, so under random_start it is randomised along with the
			// flip interval.
			if(effect_speed == 0)
			{	
				effect_speed = Random.Range(0.5f,1f);
				time_change_direction = Random.Range(0.5f,1f);
			}
			
			
			
		}
	
	}
	
	void Update () {
		
		if(cushioned_movement)
		{
			
			// Slows the motion as the current direction ages: with multiplier 1, after 0.5 s it
			// gives 0.95, and it never drops below min_cushion_step.
			cushion_step = cushion_multipiler - time_passed_step/10;
			
			if(cushion_step < min_cushion_step)
				cushion_step = min_cushion_step;
			
		}
		
		scale_actual.y += effect_speed * Time.deltaTime * cushion_step;
		time_passed_step += Time.deltaTime;
		
		
		if(time_passed_step > time_change_direction)
		{
			time_passed_step = 0;
			effect_speed *= -1;
		}
		
		if(scale_actual.y > scale_max)
		{
			scale_actual.y = scale_max;
		}
		else if(scale_actual.y < scale_min)
		{
			scale_actual.y = scale_min;
			
		}
		
		scale_actual.x = scale_actual.y;
		transform.localScale = scale_actual;
	}
}
