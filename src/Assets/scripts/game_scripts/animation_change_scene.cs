/*
 * Animation-event handler that points the screen fader at the main camera, fades out and loads the
 * named scene.
 */
using UnityEngine;

public class animation_change_scene : MonoBehaviour {

    private void change_scene(string _name)
    {
        MonoBehaviour.print("changing scene: " + _name);
        root.screen_fader.seek_target(Camera.main.transform);
        root.set_screen_fade(1, 0.3f, 0.1f);
        root.change_scene(_name, true, true);
    }
}
