/*
 * Animation-event handler that swaps the renderer's sprite for the preset one.
 */
using UnityEngine;

public class animation_change_sprite : MonoBehaviour {

    public SpriteRenderer sp_render;
    public Sprite sp;

    void change_sprite()
    {
        sp_render.sprite = sp;        
    }
}
