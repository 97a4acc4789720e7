/*
 * Registers itself as root.game_ui and hides its object at start. Element 0 of reset_obj is shown
 * or hidden as the options menu, and check_position re-places every element.
 */
using UnityEngine;

public class set_ui_container : MonoBehaviour {

	public check_position_to_size[] reset_obj;

	// Use this for initialization
	void Start () {

		root.game_ui = this;
		gameObject.SetActive(false);

	}

	public void hide_options_menu()
	{

		reset_obj[0].gameObject.SetActive(false);

	}

	public void show_options_menu()
	{

		reset_obj[0].gameObject.SetActive(true);

	}

	public void check_position()
	{

		for(int x = 0; x < reset_obj.Length;x++)
		{

			reset_obj[x].corrige_position();

		}

	}
}
