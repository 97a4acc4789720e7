/*
 * Makes the object a child of the main camera at start, so it moves with it.
 */
using UnityEngine;

public class stationary_background_bh : MonoBehaviour {

	private void Start() {
		transform.parent = Camera.main.transform;
	}
	
}
