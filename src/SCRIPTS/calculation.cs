/*
 * Static helpers shared across the game: sorting order from height, bool and int conversion, range
 * and distance tests, grid snapping, angles, sprite colour changes and the mouse's world position.
 */
using UnityEngine;

public static class calculation
{

    public const int sorting_multypiler = 1000;

    public static int calculate_depth( Vector3 _vect, int _offset )
    {

        // Higher objects get lower sorting orders, so they are drawn behind: y 1.2 gives -1200 and
        // y -0.3 gives 300, each plus _offset.
        return Mathf.RoundToInt( ( _vect.y * -1 * sorting_multypiler ) + _offset );

    }

    public static bool int_to_bool( int _n )
    {

        // Any non-zero value gives true, and bool_to_int gives 1 or 0.
        return System.Convert.ToBoolean( _n );

    }

    public static int bool_to_int( bool _x )
    {

        return System.Convert.ToInt16( _x );

    }

    public static bool check_position2D_with_range( float _pos1, float _pos2, float _range )
    {

        float _r = _pos1-_pos2;

        // The float overload is strict (<). The Vector3 overload uses <= on x and y separately,
        // which is a square test with z ignored.
        if ( Mathf.Abs( _r ) < _range )
        {

            return true;

        }

        return false;

    }

    public static bool check_position2D_with_range( Vector3 _pos1, Vector3 _pos2, float _range )
    {

        Vector3 _r = _pos1-_pos2;

        if (  Mathf.Abs( _r.x ) <= _range && Mathf.Abs( _r.y ) <= _range )
        {

            return true;

        }

        return false;

    }

    public static int[] position_to_grid( float _x, float _y, float _ancho_tile, float _alto_tile )
    {

        int[] _d = new int[2];

        _d[0] = Mathf.RoundToInt( _x / _ancho_tile );
        // y is negated so rows grow downward: x 3.2 and y -2.4 with 1-unit tiles give column 3,
        // row 2.
        _d[1] = Mathf.RoundToInt( _y / _alto_tile ) * -1 ;

        return _d;

    }

    public static float get_distance_2d( Vector3 _pos1, Vector3 _pos2 )
    {

        return ( _pos1-_pos2 ).magnitude;

    }

    public static float get_distance_2d( float _pos1, float _pos2 )
    {

        float _dis = _pos1-_pos2;

        return Mathf.Abs( _dis );

    }

    public static float calc_angle_between_2_points( Vector3 _pos1, Vector3 _pos2 )
    {

        Vector3 _v3 = _pos1-_pos2;
        // The angle of _pos1 as seen from _pos2 is turned by 90, so straight up reads 180 and
        // straight right reads 90. It is then rounded and wrapped into 0..360.
        float _angle = Mathf.Atan2( _v3.y, _v3.x) * Mathf.Rad2Deg + 90;

        _angle = Mathf.Round( _angle % 360 );

        if ( _angle < 0 )
        {
            _angle +=360;
        }

        return _angle;
    }

    //clockwise angle in degrees from the second vector to the first (the turn about Vector3.forward that takes the first to the second), between 0 and 360
    public static float angle_between_vector2_clockwise( Vector2 _from, Vector2 _to )
    {

        // From (1,0) to (0,1) gives 90, and the reverse gives -90, which is wrapped to 270.
        float _angle = ( Mathf.Atan2( _to.y, _to.x ) - Mathf.Atan2( _from.y, _from.x ) ) * Mathf.Rad2Deg;

        if ( _angle < 0 )
        {
            _angle += 360;
        }

        return _angle;
    }

    public static void change_alpha( float _alpha, SpriteRenderer _obj )
    {

        Color auxcolor = _obj.color;
        auxcolor.a = Mathf.Clamp01( _alpha );
        _obj.color = auxcolor;

    }

    public static void change_color( float r, float g, float b, float a, SpriteRenderer _obj )
    {

        _obj.color = new Color( r, g, b, a );

    }

    public static void change_shade( SpriteRenderer _obj, float ligth_amount, float r = 1, float g = 1, float b = 1, float a = 1 )
    {

        // Tints by multiplying r, g and b by ligth_amount; alpha is passed through unchanged.
        change_color( r * ligth_amount, g * ligth_amount, b * ligth_amount, a, _obj );

    }

    public static Vector3 get_mouse_position()
    {

        return Camera.main.ScreenToWorldPoint(Input.mousePosition);

    }
		

}
