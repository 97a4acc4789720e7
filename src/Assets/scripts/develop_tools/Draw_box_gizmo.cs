using UnityEngine;

/// <summary>
/// Dibuja una caja similar a la del box colider 2d en la vista del editor.
/// </summary>
[ExecuteInEditMode]
public class Draw_box_gizmo : MonoBehaviour {
	/// <summary>
	/// Vector3(1,1) leaves z at 0, so the wire box draws flat.
	/// </summary>
	public Vector3 size = new Vector3 (1,1);


	// Use this for initialization
	void Start () {
	
	}
	
	void OnDrawGizmosSelected () {

		Gizmos.DrawWireCube(transform.position, size);
	}
}
