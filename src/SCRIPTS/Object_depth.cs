using UnityEngine;

//este componente es usado por personajes y su resultado combinado con el Object_depth_editor permiten que los objetos tengan sorting order dinamicamente
//el objeto tendra la renderizacion 'arriba' de los objetos que estan sobre el tendra la renderizacion 'debajo' de los objetos que estan debajo de el siempre que este u los otros objetos tengan este componente
//en la edicion del nivel se pueden volver estaticos, lo cual permite un mejor rendimiento en el nivel
//por lo que no tendran el sorting order dinamico sin importar su posicion respecto a otro objeto
[RequireComponent(typeof(SpriteRenderer))]
public class Object_depth : MonoBehaviour {

    public Transform center;
    public Vector3 position;
    public SpriteRenderer sp_render;
    public SpriteRenderer[] sp_childs;
    public bool manual_depth = false;

	int _aux_offset;
	bool has_childs;

	//al tener hijos pueden estar delante o detras de este objeto 
	public int childs_offset = 1;
    public int childs_offset_increment = 1;

	public bool childs_mimic_sortingLayerName = true;

	// Use this for initialization
	void Start () {

        // RequireComponent should provide the renderer; destroying the component covers the case
        // where it is still missing.
        if (sp_render == null)
        {

            sp_render = GetComponent<SpriteRenderer>();

        }

        if ( sp_render == null )
        {

            Destroy(this);
            return;

        }
        
        if ( center == null )
        {
            
            center = transform;

        }

        check_for_childs();

		update_sorting_order();

	}

	public void check_for_childs()
	{
		
		if (  sp_childs != null && sp_childs.Length > 0 )
        {

            has_childs = true;

        }

	}

    public void update_sorting_order()
    {

        // With manual_depth, the existing sortingOrder is kept, but children are still offset from
        // it.
        if ( !manual_depth )
        {
            position = center.position;

            sp_render.sortingOrder = calculation.calculate_depth( position, 0);   
        }
		
		if ( has_childs )
		{
			
			// Example: parent order 100, childs_offset 1 and increment 1 give children 101, 102
			// and 103 in array order. Negative values put them behind.
			_aux_offset = sp_render.sortingOrder + childs_offset;

			foreach( SpriteRenderer _sp in sp_childs )
			{

				_sp.sortingOrder = _aux_offset;
				_aux_offset += childs_offset_increment;

				if ( childs_mimic_sortingLayerName )
				{

					_sp.sortingLayerName = sp_render.sortingLayerName;

				}

			}

		}

    }

}
