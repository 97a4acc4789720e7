/*
 * Loads scene_name after time_to_change seconds or on any key press, whichever comes first. The
 * changed flag makes root.change_scene run only once.
 */
using UnityEngine;

public class change_scene_timer : MonoBehaviour {

	public float time_to_change = 3;
	public string scene_name;

	bool changed ;

	void Awake()
	{
		root.screen_fader.seek_target( Camera.main.transform );
		
	}

	void change()
	{

		if ( changed )
		{

			return;

		}

		changed = true;

		root.change_scene ( scene_name, false, true );

	}

	void Update()
	{

		if ( Input.anyKeyDown )
		{
			change();
		}

		time_to_change -= Time.deltaTime;

		if ( time_to_change < 0 )
		{

			change();

		}

	}
}
