/*
 * Each frame, when the player or any listed character stands inside one of this object's 2D
 * colliders, sets that object's sprite sorting layer to new_layer. If new_resizers is set, it also
 * points new_resizers at the object's Obj_sizeCalculator and switches it to mode1's set.
 */
using UnityEngine;

public class trigger_change_layer : MonoBehaviour {

    public string new_layer = "GAME";
    Collider2D[] obj_collider;
    public bool mode1 = true;
    public change_lvl_resizer_trigger new_resizers;

	public Game_Character[] chars;

	// Use this for initialization
	void Awake () {
		
        obj_collider = gameObject.GetComponents<Collider2D>();

        if ( obj_collider == null || obj_collider.Length <= 0 )
        {

            Destroy(this);

        }

        // The Ignore Raycast layer keeps the trigger out of default raycasts.
        gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");

	}
	
	void Update () {
        
        foreach( Collider2D _col in obj_collider )
        {
            
            if ( _col.OverlapPoint( root.player_script.transform.position ) )
            {

                root.player_script.sp_render.sortingLayerName = new_layer;

                if ( new_resizers != null ) 
                {

                    // target_script is reassigned before change_mode so the refresh reaches
                    // whichever object is inside. This repeats every frame while the object stays
                    // inside.
                    new_resizers.target_script = root.player_script.GetComponent<Obj_sizeCalculator>();

                    new_resizers.change_mode( mode1 );

                }

            }

			foreach( Game_Character _char in chars )
			{

				if ( _col.OverlapPoint( _char.transform.position ) )
				{

				    _char.sp_render.sortingLayerName = new_layer;

					if ( new_resizers != null ) 
					{
					    new_resizers.target_script = _char.GetComponent<Obj_sizeCalculator>();

					    new_resizers.change_mode( mode1 );
					}

				}

			}


        }

	}
}
