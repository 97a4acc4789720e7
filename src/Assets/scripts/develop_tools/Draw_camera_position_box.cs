using UnityEngine;

/// <summary>
/// Esta clase dibuja en el editor de Unity una caja basada en el zoom de la cámara, y un pivote que marca el centro de la posición según lo definido en el parámetro cam_settings.pivott
/// Cuando se haga referencia a esta clase se debe definir sólo el cam_settings field.
/// </summary>
public class Draw_camera_position_box : Draw_box_gizmo {


	public camera_position cam_settings;

	void Update () {

		// Height is twice new_zoom, and width follows the main camera aspect, so zoom 5 at 16:9
		// gives 10 by about 17.8.
		size.y = cam_settings.new_zoom * 2;
		size.x = Camera.main.aspect*size.y;
	}
}
