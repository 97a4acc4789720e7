using UnityEngine;
using UnityEngine.UI;

public class localize_text : MonoBehaviour {

	private Text txt_localization;

	public string localization_id;


	// Use this for initialization
	public void Start () {
		// The component is looked up lazily because OnEnable can run before Start and relocalize
		// can run at any time.
		if (txt_localization == null) {
			txt_localization = GetComponent<Text> ();
		}
		// An object without a Text component is left unchanged.
		if (txt_localization != null) {
			txt_localization.text = root.get_localized_text (localization_id);
		}
	}

	void OnEnable(){
		Start ();//this function is called when menu is activated
	}

	public void relocalize(){
		Start ();
	}
}
