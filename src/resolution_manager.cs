/*
 * Holds the screen settings: a table of the display's resolutions with a selected index, a
 * fullscreen flag and vsync, plus helpers that read the main camera's size and the mouse position.
 * create_resolutions_table must run before the resolution methods, since they index into
 * resolutions. Picking an index changes nothing on screen until change_resolution,
 * apply_resolution or a fullscreen switch passes it to Screen.SetResolution.
 */
using UnityEngine;

public static class resolution_manager {

	public static Resolution current_resolution;
	public static Resolution[] resolutions;
	public static int indx_resolution = 0;

	/// <summary>
	/// Read from Screen when the class is first used and never refreshed; create_resolution_indx
	/// matches against these values.
	/// </summary>
	public static bool fullscreen = Screen.fullScreen;
	public static int screen_width = Screen.width;
	public static int screen_height = Screen.height;

    private const float DEFAULT_CAMERA_SIZE = 5f;

	// this is for perspective changes in specific items in the camera, like inverntory
	public static bool redraw_inventory = false;

    public static Vector2 camera_position
    {
        get{ return Camera.main.transform.position;}
    }

    public static float Default_camera_height
    {
        get { return DEFAULT_CAMERA_SIZE; }
    }

    public static float Default_camera_width
    {
        // E.g. an aspect of 16:9 gives 5 × 1.78, about 8.89.
        get { return DEFAULT_CAMERA_SIZE * Camera.main.aspect; }
    }

    public static float camera_height
    {
        // orthographicSize is half the visible height in world units, so this and camera_width are
        // half extents.
        get { return Camera.main.orthographicSize;}
    }

    public static float camera_width
    {
        get { return Camera.main.orthographicSize * Camera.main.aspect;}
    }

    public static float camera_current_aspect
    {
        get { return  Camera.main.aspect;}
    }

    public static Vector2 mouse_position
    {
        get { return Input.mousePosition;}
    }

    public static Vector2 mouse_position_as_percentage
    {
        // Divides by the camera's pixel size, giving 0 to 1 across it; e.g. (960, 540) on a
        // 1920×1080 camera gives (0.5, 0.5).
        get {Vector2 _tm = mouse_position; _tm.x /= Camera.main.pixelWidth;_tm.y/=Camera.main.pixelHeight; return _tm;}
    }



    public static void create_resolutions_table() {
		resolutions = Screen.resolutions;
		current_resolution = Screen.currentResolution;
		create_resolution_indx ();
	}

	// funciones de resolucion
	public static Resolution get_resolution() {
		return resolutions [indx_resolution];
	}

	public static Resolution next_resolution() {

		// Wraps past the end; e.g. with three entries, index 2 moves to 0.
		indx_resolution++;
		if (indx_resolution > resolutions.Length-1) {
			indx_resolution = 0;
		}

		return get_resolution();
	}

	public static Resolution prev_resolution() {

		indx_resolution--;
		if (indx_resolution < 0) {
			indx_resolution = resolutions.Length-1;
		}

		return get_resolution();
	}

	/// <summary>
	/// Selects the last table entry whose size equals the startup screen size, so among entries
	/// that differ only in refresh rate, the later one wins. If none match, the index keeps its
	/// previous value.
	/// </summary>
	public static void create_resolution_indx() {

		int indx=0;
		foreach (Resolution res in resolutions) {

			if (res.width == screen_width && res.height == screen_height) {
				current_resolution = res;
				indx_resolution = indx;
			}

			indx++;

		}
	}

	public static void set_vsync() {
		// Any nonzero count, e.g. 2, turns vsync off, and 0 turns it on at 1; the new count is
		// saved under "vsync".
		if (QualitySettings.vSyncCount == 0) {
			QualitySettings.vSyncCount = 1;
		} else {
			QualitySettings.vSyncCount = 0;
		}

		PlayerPrefs.SetInt ("vsync", QualitySettings.vSyncCount);
		PlayerPrefs.Save ();
	}

	public static void load_vsync() {
		// Keeps the current count when nothing has been saved.
		QualitySettings.vSyncCount = PlayerPrefs.GetInt("vsync",QualitySettings.vSyncCount);
	}

	public static bool get_vsync() {
		return calculation.int_to_bool(QualitySettings.vSyncCount);
	}

	public static void switch_fullscreen_on_off() {
		fullscreen = !fullscreen;

		Debug.Log("fullscreen: " + fullscreen);
		change_resolution ();
	}

	public static void change_screen_fullscreen(bool _estado) {
		fullscreen = _estado;
		Debug.Log("fullscreen: " + _estado);
		change_resolution ();
	}

	public static void change_resolution() {
		// Uses the selected index and the fullscreen flag, then raises redraw_inventory so
		// dependent views know to redraw.
		Screen.SetResolution (resolutions [indx_resolution].width, resolutions [indx_resolution].height, fullscreen);
		redraw_inventory = true;
	}

	public static void apply_resolution() {
		change_resolution ();
	}
		
	// debug functions
	private static void printresolutions() {
		foreach (Resolution res in resolutions) {
			Debug.Log (res.width + "x" + res.height);
		}
	}
}
