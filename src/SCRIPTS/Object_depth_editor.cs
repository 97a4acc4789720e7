using UnityEngine;

//Object_depth_editor es un Object_depth que funciona en editor,(no tiene que estar en la clase object depth por los update y ExecuteInEditMode
//este script hace lo mismo que Object_depth pero el editor lo toma como static por defecto lo que calcula la posicion del objeto como sorting order
//con la unica configuracion de que este fijo una sola vez, los personajes no usan este modo
[ExecuteInEditMode]
public class Object_depth_editor : Object_depth {

	void Awake()
	{
		
		// This component only works outside play mode, so at runtime the order last set in the
		// editor stays.
		if ( Application.isPlaying )
		{

			Destroy(this);

		}

	}

	void Update()
	{

		check_for_childs();

		update_sorting_order();
		set_best_position();

	}

	void set_best_position()
	{

		Vector3 v3 = transform.position;
		// Higher sorting order gives a more negative z, for example order 500 gives z -0.0005.
		v3.z = (sp_render.sortingOrder*-1)/1000000f;

		transform.position = v3;

	}

}
