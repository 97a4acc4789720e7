using UnityEngine;

// Marker of a hotspot: registers in root.hotspot_list, root.show_hotspots / hide_hotspots fade it in and out
public class Hotspot_fade_in_and_out : MonoBehaviour {

	public SpriteRenderer sp_render;
	public float speed = 4;

	float target_alpha = 0;

	void Start () {
		if (sp_render == null)
			sp_render = GetComponent<SpriteRenderer>();

		calculation.change_alpha(0, sp_render);
		root.hotspot_list.Add(this);
	}

	void Update () {
		if (sp_render.color.a != target_alpha)
			calculation.change_alpha(Mathf.MoveTowards(sp_render.color.a, target_alpha, speed * Time.deltaTime), sp_render);
	}

	public void show () {
		target_alpha = 1;
	}

	public void hide () {
		target_alpha = 0;
	}
}
