/*
 * Grants achievement_name once at start, unless it is empty or left as "none".
 */
using UnityEngine;

public class achievement_on_start : MonoBehaviour {

	public string achievement_name = "none";

	// Use this for initialization
	void Start () {
		if (achievement_name != "none" && achievement_name != string.Empty)
        {
			root.add_achievement (achievement_name);
		}
	}
}
