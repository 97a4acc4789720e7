using UnityEngine;

[ExecuteInEditMode]
public class Draw_sphere_gizmo : MonoBehaviour {

    public bool draw_horizon;
    public bool draw_target;
	public Color sphere_color = Color.white;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnDrawGizmosSelected () {
#if UNITY_EDITOR
		if (draw_target)
		{
			Gizmos.color = sphere_color;
			Gizmos.DrawWireCube(transform.position, new Vector3(0.2f, 0.2f));
		}
#endif
	}
}
