/*
 * Animation-event handlers that switch the assigned game object on or off.
 */
using UnityEngine;

public class animation_go_appear : MonoBehaviour 
{
    public GameObject go;

    private void object_appears()
    {
        go.SetActive(true);
    }
    private void object_disappears()
    {
        go.SetActive(false);
    }
}
