/*
 * Fades every listed SpriteRenderer's alpha toward target_alpha at speed_rate per second, starting
 * from the first renderer's alpha. With an empty list, the component removes itself.
 */
using UnityEngine;

public class goto_alpha : MonoBehaviour {


    public SpriteRenderer[] sp_render;

    public float target_alpha = 1;
    private float current_alpha;

    public float speed_rate = 1;

	// Use this for initialization
	void Start () {
	

        if ( sp_render.Length > 0 )
        {

            current_alpha = sp_render[0].color.a;

        }
        else
        {

            Destroy(this);

        }

	}

    void refresh_alpha()
    {

        // Once the target is reached, nothing is written. Changing target_alpha restarts the fade;
        // for example, 0 to 1 at speed 1 takes one second.
        if (current_alpha != target_alpha )
        {

            current_alpha = Mathf.MoveTowards( current_alpha, target_alpha, speed_rate * Time.deltaTime );
            
            foreach( SpriteRenderer  _obj in sp_render)
            {
                
                calculation.change_alpha( current_alpha, _obj );

            }

        }

    }

	// Update is called once per frame
	void Update () {
		
        refresh_alpha();

	}
}
