/*
 * Scales the object uniformly according to where it stands between reference objects. Along y, and
 * along x when there are enough x references, it finds the nearest reference on each side,
 * interpolates between their localScale.x by position, and multiplies the per-axis results. Start
 * fills the reference arrays from tagged objects when autoseek is on, and removes the component
 * when fewer than two y references exist. Update recomputes the scale every frame.
 */
using UnityEngine;

public class Obj_sizeCalculator : MonoBehaviour {

    //lista de referencias usadas para calcular el scale promedio del objeto que use este componente ej: los resizers y modulos
    public GameObject[] size_reference_y;

    public GameObject[] size_reference_x;

    //objetos mas cercanos a este objeto que usa este componente para calcular el scale promedio
    GameObject obj_near_obj_max;
    GameObject obj_near_obj_min;

    public bool check_size = true;
    bool check_vertical_size;

    bool check_horizontal_size;

    //hace que se busquen los resizers de la escena al iniciar, usado en jugadores y entidades que se mueven
    public bool autoseek = true;

    int min_near_obj = 2;//minimo de objetos necesarios para que funcione el calculador de tamaño

    /// <summary>
    /// Per-axis results. Each keeps its last value when no reference is found on that axis, and
    /// special_size stays 1 because nothing in this class assigns it.
    /// </summary>
    float new_size = 1;

    float new_size_2 = 1;

    float special_size = 1;

    void Start()
    {
        
        if ( autoseek )
        {

            seek_resizers_modules();  

        }

        // Checked after autoseek so the tagged search counts. The axis flags are set only here, so
        // arrays replaced later through the seek methods do not change which axes are used.
        if ( size_reference_y.Length < min_near_obj )
        {

            Destroy(this);
            return;

        }

        check_vertical_size = true;

        if ( size_reference_x.Length >= min_near_obj )
        {

            check_horizontal_size = true;

        }

        calculate_size();

    }

    public void seek_resizers_modules()
    {

		size_reference_y = GameObject.FindGameObjectsWithTag("player_resizer");
		size_reference_x = GameObject.FindGameObjectsWithTag("player_resizer_horizontal");

    }

    public void seek_resizers_modulesy( GameObject[] _newy )
    {

		size_reference_y = _newy;

    }

    public void seek_resizers_modulesx( GameObject[] _newx )
    {

		size_reference_x = _newx;

    }

    void calculate_size()
    {

        if ( !check_size )
        {

            return;

        }

        if ( check_vertical_size )
        {

            if ( check_most_near_objects( 1, size_reference_y ) )
            {
                new_size = calculate_new_size( 1 ); 
            }

        }

        if ( check_horizontal_size )
        {

            if ( check_most_near_objects( 0, size_reference_x ) )
            {
                new_size_2 = calculate_new_size( 0 ); 
            }
            

        }

        apply_new_size();

    }

    /// <summary>
    /// _axis indexes the position vector (0 is x, 1 is y). References with a greater coordinate
    /// than this object compete for obj_near_obj_min, and the rest, ties included, compete for
    /// obj_near_obj_max; each keeps the closest. If only one side has a candidate it fills both, so
    /// the result is false only when the array is empty.
    /// </summary>
    bool check_most_near_objects( int _axis, GameObject[] _size_ref_array )
    {

        obj_near_obj_min = null;
        obj_near_obj_max = null;

        foreach( GameObject _check_obj in _size_ref_array )
        {

            if ( gameObject.transform.position[_axis] < _check_obj.transform.position[_axis] )
            {

                if ( obj_near_obj_min == null || ( calculation.get_distance_2d( gameObject.transform.position[_axis], _check_obj.transform.position[_axis] ) < calculation.get_distance_2d( gameObject.transform.position[_axis], obj_near_obj_min.transform.position[_axis] ) ) )
                {

                    obj_near_obj_min = _check_obj;

                }


            }
            else
            {

                if ( obj_near_obj_max == null || ( calculation.get_distance_2d( gameObject.transform.position[_axis], _check_obj.transform.position[_axis] ) < calculation.get_distance_2d( gameObject.transform.position[_axis], obj_near_obj_max.transform.position[_axis] ) ) )
                {

                    obj_near_obj_max = _check_obj;

                }

            }

        }

        if ( obj_near_obj_min != null && obj_near_obj_max == null )
        {

            obj_near_obj_max = obj_near_obj_min;

        }

        if ( obj_near_obj_min == null && obj_near_obj_max != null )
        {

            obj_near_obj_min = obj_near_obj_max;

        }

        if ( obj_near_obj_min != null && obj_near_obj_max != null )
        {

            return true;

        }
        else
        {

            return false;

        }

    }

    float calculate_new_size( int _axis )
    {
        
        float _newscale;

        _newscale = calculate_size_with_the_two_closest_objects( obj_near_obj_min, obj_near_obj_max, _axis );

        return _newscale;

    }

    /// <summary>
    /// Only localScale.x of the references is read, whichever axis is passed. Example on y:
    /// references with scale 0.5 at y 0 and 1.5 at y -10, object at y -4, give percent 4/10 = 0.4
    /// and a scale of 0.4 * 1.0 + 0.5 = 0.9. The percent is clamped to 0..1, so beyond either
    /// reference the scale stops at that reference's value.
    /// </summary>
    float calculate_size_with_the_two_closest_objects( GameObject _obj1, GameObject _obj2, int _axis  )
    {

        float lowersize = Mathf.Min( _obj1.transform.localScale.x, _obj2.transform.localScale.x );
        float bigsize = Mathf.Max( _obj1.transform.localScale.x, _obj2.transform.localScale.x );
        float lowerpos;
        float bigerpos;
        float myobjpos = gameObject.transform.position[_axis];

        if ( _obj1.transform.localScale.x == lowersize )
        {

            lowerpos = _obj1.transform.position[_axis];

            bigerpos = _obj2.transform.position[_axis];


        }
        else
        {

            lowerpos = _obj2.transform.position[_axis];

            bigerpos = _obj1.transform.position[_axis];

        }

        float percent = Mathf.Clamp( Mathf.Abs( myobjpos - lowerpos )/ Mathf.Abs( bigerpos - lowerpos ), 0, 1 );

        float newscale = percent * ( bigsize - lowersize ) + lowersize;

        return newscale;

    }

    void apply_new_size()
    {

        // Both x and y get the product of the per-axis factors, and z is pinned to 1.
        gameObject.transform.localScale = new Vector3( new_size * new_size_2 * special_size ,new_size * new_size_2 * special_size,1);

    }

    void Update()
    {
        
        calculate_size();

    }

}
