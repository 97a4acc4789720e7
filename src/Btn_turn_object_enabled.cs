/*
 * On click, deactivates every object in disable_list and then activates every one in enable_list;
 * Awake can remove the button itself on mobile.
 */
using UnityEngine;

public class Btn_turn_object_enabled : MonoBehaviour {

	public GameObject[] enable_list;
	public GameObject[] disable_list;
	public bool disable_on_mobile;

	void Awake() {
		if (disable_on_mobile && root.mobile) {
			this.gameObject.SetActive (false);
		}
	}

	void OnMouseUpAsButton() {
		change_active (false, disable_list);
		// Enabling runs second, so an object in both lists ends active.
		change_active (true, enable_list);
	}

	private void change_active(bool _new_state, GameObject[] _list) {
		if (_list!=null){
			foreach (GameObject _boton in _list){
				_boton.SetActive(_new_state);
			}

		}
	}
}
