/*
 * Eases an orthographic camera's size toward a target: Awake takes the current size as the target,
 * set_zoom replaces it, and each Update moves the size at most zoom_speed units per second toward
 * it.
 */
using UnityEngine;

public class Effect_zoom_camera : MonoBehaviour {

	public float zoom_speed = 2;

	Camera cam;
	float target_zoom;

	void Awake () {
		cam = GetComponent<Camera>();
		target_zoom = cam.orthographicSize;
	}

	//eases the camera to the new size
	public void set_zoom (float _zoom) {
		target_zoom = _zoom;
	}

	void Update () {
		cam.orthographicSize = Mathf.MoveTowards(cam.orthographicSize, target_zoom, Time.deltaTime * zoom_speed);
	}
}
