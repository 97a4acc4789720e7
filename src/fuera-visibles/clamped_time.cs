/*
 * Publishes a wrapped time value to shaders as _clamp_time.
 */
using UnityEngine;

public class clamped_time : MonoBehaviour {

	public static float clamp_time = 0;

	const float max_precision_value = 50;

	private static float Time_c
	{
		get
		{
			return clamp_time;
		}
	}

	void Awake()
	{

		DontDestroyOnLoad(this);

	}

	void Update()
	{

		clamp_time = Time.time;
		clamp_time += Time.deltaTime;

		
		// Subtracting 100 while above 50 keeps the value within -50..50: 130.2 becomes 30.2.
		while ( clamp_time > max_precision_value )
		{

			clamp_time -= 100;

		}

		Shader.SetGlobalFloat("_clamp_time", clamp_time);

	}

}
