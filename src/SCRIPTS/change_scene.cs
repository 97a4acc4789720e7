/*
 * Clicking the object loads scene_name through root.change_scene.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class change_scene : MonoBehaviour {

    public string scene_name;


    void OnMouseUpAsButton()
    {
        

        root.change_scene( scene_name, false, true );
        
    }
}
