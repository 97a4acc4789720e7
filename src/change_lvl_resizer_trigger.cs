/*
 * Switches between two sets of resizer objects depending on which side of this object's x the
 * target is on. It then makes the target's Obj_sizeCalculator search for tagged resizers again.
 * Because tag searches only find active objects, the toggled set decides which resizers the
 * calculator uses.
 */
using UnityEngine;

public class change_lvl_resizer_trigger : MonoBehaviour {

	public GameObject target;

	public bool change_resizer_by_x = true;

	public GameObject[] resizers_mode1;
	public GameObject[] resizers_mode2;

	public Obj_sizeCalculator target_script;

	bool state;

	// Use this for initialization
	void Awake () {
	
	}
	
	void Start () {

		if ( target == null )
        {
			target = root.player_script.gameObject;
        }

        if ( target_script == null )
        {
			target_script = target.GetComponent<Obj_sizeCalculator>();
        }
		
		change_state( resizers_mode1, false );
        change_state( resizers_mode2, true );

        //the first Update sets the side the target starts on
        state = target.transform.position.x <= transform.position.x;

        // state starts inverted relative to the target's side, so this call always takes the
        // matching branch. Right of the trigger activates resizers_mode2; otherwise resizers_mode1
        // is activated.
        Update();
	
	}

	void Update()
	{

		if ( change_resizer_by_x )
		{
			
			if ( target.transform.position.x > transform.position.x && !state )
			{

				change_state( resizers_mode1, false );
				change_state( resizers_mode2, true );

				state = true;

				refresh_target_script();

			}
			else if ( target.transform.position.x <= transform.position.x && state )
			{

				change_state( resizers_mode1, true );
				change_state( resizers_mode2, false );

				state = false;

				refresh_target_script();

			}

		}
    }

	void refresh_target_script()
	{
		
		target_script.seek_resizers_modules();

	}

	/// <summary>
	/// true activates resizers_mode1 and hides resizers_mode2; false does the reverse.
	/// </summary>
	public void change_mode( bool mode1 )
	{
		
		change_state( resizers_mode1, mode1 );
		change_state( resizers_mode2, !mode1 );

		refresh_target_script();

	}

	void change_state( GameObject[] _objs, bool _b )
	{
		
		foreach ( GameObject _obj in _objs )
        {
			
			_obj.SetActive( _b );

		
		}

	}

}
