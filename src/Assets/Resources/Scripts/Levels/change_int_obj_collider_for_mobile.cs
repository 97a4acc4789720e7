/*
 * On mobile, copies this object's first polygon path onto the parent's PolygonCollider2D, giving
 * the parent a different touch area. The helper object is then deactivated on every platform.
 */
using UnityEngine;

[RequireComponent (typeof(PolygonCollider2D))]
public class change_int_obj_collider_for_mobile : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
    {
        if (root.mobile)
        {
            PolygonCollider2D mobile_collider = GetComponent<PolygonCollider2D>();

            if (mobile_collider != null &&
                transform.parent.gameObject != null)
            {
                PolygonCollider2D parent = transform.parent.gameObject.GetComponent<PolygonCollider2D>();

            if (parent != null)
                    parent.SetPath(0, mobile_collider.GetPath(0));
            }
        }

        gameObject.SetActive(false);
	}
}
