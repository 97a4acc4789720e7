using UnityEngine;

/// <summary>
/// Dibuja una flecha en el editor que sale desde la posición del componente apuntando al centro del objeto puesto en el parámetro central. 
/// 
/// </summary>
[ExecuteInEditMode]
public class Draw_arrow_with_center : MonoBehaviour {

	public GameObject _center;
    private float _angle;
    public Color color = Color.yellow;

    private void OnDrawGizmosSelected()
    {
#if UNITY_EDITOR
        if (_center != null)
        {
            Vector2 target_dir = _center.transform.position - transform.position;
            _angle = calculation.angle_between_vector2_clockwise(Vector2.up, target_dir);
            Vector3 original_scale = transform.localScale;
            transform.localScale = new Vector3(1, 1, 1);
            Gizmos.matrix = Matrix4x4.TRS(transform.position, Quaternion.AngleAxis((_angle), Vector3.forward), transform.localScale);
            Gizmos.color = color;
            Gizmos.DrawLine(new Vector3(0, 0, 0), new Vector3(0, 1));
            Gizmos.DrawLine(new Vector3(0, 1), new Vector3(0.2f, 0.8f));
            Gizmos.DrawLine(new Vector3(0, 1), new Vector3(-0.2f, 0.8f));
            transform.localScale = original_scale;
            Gizmos.matrix = Matrix4x4.identity;
        }
#endif
    }

}
