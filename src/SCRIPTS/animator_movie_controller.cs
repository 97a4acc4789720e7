/*
 * Forwards a call to resume the current cutscene director's script.
 */
using UnityEngine;

public class animator_movie_controller : MonoBehaviour {

	public void continue_script()
    {

        root.current_cutscene_director.continue_script();

    }

}
