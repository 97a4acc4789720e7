/*
 * Alley characters shown only after "cidhotdogdemons". Talking gets a nine-line refusal and the
 * "hotdog" animator flag is set.
 */
using UnityEngine;

public class interactable_treedemons_alley : Interactable_object {

	public Animator body;
	public override void Start(){
		if (!root.get_event ("cidhotdogdemons")) {
			gameObject.SetActive (false);
		}
		// These assignments still run after SetActive(false) in the same Start call.
		cant_talk_dialog = new string[]{"demons_notalk_1","demons_notalk_2","demons_notalk_3","demons_notalk_4","demons_notalk_5","demons_notalk_6","demons_notalk_7","demons_notalk_8","demons_notalk_9"};
		body.SetBool ("hotdog", true);
	}
}
