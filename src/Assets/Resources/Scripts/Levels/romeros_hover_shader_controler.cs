/*
 * Pushes _alpha_limit into the global shader float _max_alpha every frame, so any shader that
 * reads it sees the current value. Start resets the limit to 1 first.
 */
using UnityEngine;

public class romeros_hover_shader_controler : MonoBehaviour 
{
#region Private variables

    public float _alpha_limit = 1f;

#endregion

#region Unity basic functions
	
    // Use this for initialization
	void Start () 
    {
        _alpha_limit = 1f;

        set_values();
	}
	
	// Update is called once per frame
	void Update () 
    {
        set_values();
	}

#endregion

#region Public methods
#endregion

#region Private methods
    private void set_values()
    {
        Shader.SetGlobalFloat("_max_alpha", _alpha_limit);
    }

#endregion
}
