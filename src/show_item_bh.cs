using UnityEngine;

// Feedback of a grabbed item: after its delay the item's sprite shows for a while, then it goes away
public class show_item_bh : MonoBehaviour
{
    public SpriteRenderer sp_render;
    public float show_time = 1.5f;

    /// <summary>
    /// Shows the sprite after the delay; returns the delay for the next grabbed item.
    /// </summary>
    public float init(Sprite _sprite, float _delay, float _inc)
    {
        if (sp_render == null)
            sp_render = GetComponent<SpriteRenderer>();

        sp_render.sprite = _sprite;
        sp_render.enabled = false;

        Invoke("show", _delay);
        Destroy(gameObject, _delay + show_time);

        return _delay + _inc;
    }

    void show()
    {
        sp_render.enabled = true;
    }
}
