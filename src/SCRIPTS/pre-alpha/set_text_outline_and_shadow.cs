/*
 * At start adds an Outline and a Shadow to this object, both coloured root.outline_color and
 * offset right and down by root.outline_level and root.shadow_level.
 */
using UnityEngine;
using UnityEngine.UI;

public class set_text_outline_and_shadow : MonoBehaviour {

	void Start () {
		
		set_effects();

	}

	void set_effects()
	{

		Vector2 _effectDistance;

		Outline _outline = gameObject.AddComponent<Outline>();
		_effectDistance = new Vector2( root.outline_level, -root.outline_level  );
		_outline.effectDistance = _effectDistance;
		_outline.effectColor = root.outline_color;

		

		Shadow _shadow = gameObject.AddComponent<Shadow>();
		_effectDistance = new Vector2( root.shadow_level, -root.shadow_level  );
		_shadow.effectDistance = _effectDistance;
		_shadow.effectColor = root.outline_color;

	}
}
