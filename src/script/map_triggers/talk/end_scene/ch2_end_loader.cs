/*
 * Instantiates the Resources prefab at prefab_path on Awake, only when the ch2_end_movie event is
 * set.
 */
using UnityEngine;

public class ch2_end_loader : MonoBehaviour {

	public string prefab_path;

	void Awake(){
		if (root.get_event ("ch2_end_movie")) {
			GameObject _nwf = Resources.Load<GameObject> (prefab_path);
			Instantiate (_nwf);
		}
	}
}
