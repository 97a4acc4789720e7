/*
 * Forwards Unity mouse messages from this object's collider to _parent, which must implement
 * Iclick_target_parent or the cast in Start throws.
 */
using UnityEngine;

public class dialog_collider_mouseEvents_bh : MonoBehaviour {
	public Object _parent;
	Iclick_target_parent parent;

	void Start () {
		parent = (Iclick_target_parent)_parent;
	}

	void OnMouseUpAsButton () {
		parent.OnMouseUpAsButton ();
	}
	void OnMouseUp () {
		parent.OnMouseUp ();
	}
	
	void OnMouseEnter(){parent.OnMouseEnter ();	}
	void OnMouseExit(){parent.OnMouseExit();}
	void OnMouseOver(){parent.OnMouseOver ();}
	void OnMouseDown(){parent.OnMouseDown();}
}
