/*
 * Deactivates this object on Awake once the city_fire_enabled event is recorded.
 */
using UnityEngine;

public class disable_firefly_on_event : MonoBehaviour {

	void Awake () {
		if (root.get_event("city_fire_enabled")) {
			gameObject.SetActive(false);
		}
	}
}
