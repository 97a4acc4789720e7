using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// This script defines a item slot of the inventory.
/// it has a sprite, animation and a selected state.
/// </summary>
public class item_inventory_bh : MonoBehaviour
{

    /// <summary>
    /// The text that displays in the right bottom corner of the item.
    /// it stacks sprites for representing item quantity.
    /// </summary>
    public Text quantity_text;

    /// <summary>
    /// The sprite renderer reference that displays the item sprite.
    /// </summary>
    public SpriteRenderer sp_render_item;

    /// <summary>
    /// The object reference that hides the line separator when the item slot is on the left of the row.
    /// </summary>
    public GameObject separator;

    /// <summary>
    /// The object reference that displays the examine quad for displaying a hover an item.
    /// </summary>
    public GameObject btn_exam;

    /// <summary>
    /// The spr_selected is the sprite displayed when made selected. sprite that enables the selection animation of the item.
    /// when unselected sp_render_box has the culminating sprite of the selection animation
    /// </summary>
    public Sprite spr_selected;

    /// <summary>
    /// The sp_render_box main collider of the item inventory slot.
    /// </summary>
    private SpriteRenderer sp_render_box;

    /// <summary>
    /// The spr_normal is the normal item inventory sprite
    /// </summary>
    private Sprite spr_normal;

    /// <summary>
    /// The information of the item in the inventory list.
    /// </summary>
    private Inventory_item info;

    /// <summary>
    /// The item_help_sound is the a sound for a item when it is selected
    /// </summary>
    private AudioClip item_help_sound;

    /// <summary>
    /// Gets the name of the item buffered in the inventory.
    /// </summary>
    /// <value>The name.</value>
    public string Name
    {
        get
        {
            // Only valid on a filled slot. disable() sets info to null.
            return info.name;
        }
    }

    /// <summary>
    /// Gets the name of the localized.
    /// </summary>
    /// <value>The name of the localized.</value>
    public string LocalizedName
    {
        get
        {
            return root.get_localized_text(Name);
        }
    }

    /// <summary>
    /// Gets the name of the localiced description of the item in the list.
    /// </summary>
    /// <value>The name of the localiced description.</value>
    public string LocalizedDescription
    {
        get
        {
            return root.get_localized_text(Name + constNames.DESCRIPTION);
        }
    }

    /// <summary>
    /// Gets the name of the description of the item buffered in the inventory.
    /// </summary>
    /// <value>The description.</value>
    public string Description
    {
        get
        {
            return Name + constNames.DESCRIPTION;
        }
    }

    /// <summary>
    /// Hides the left border separator of a corner slot of the item collection.
    /// </summary>
    void hide_separator()
    {
        separator.SetActive(false);
    }

    /// <summary>
    /// Sets a sprite to null because Unity shows a missing sprite reference when you instantiate empty slots and it attach the sprite_renderer component when not shown behud the inventory background sprite.
    /// </summary>
    void Awake()
    {
        // The initial box sprite is saved as spr_normal so set_higligth can switch back after a
        // selection.
        sp_render_item.sprite = null;
        sp_render_box = GetComponent<SpriteRenderer>();

        if (sp_render_box != null)
        {
            spr_normal = sp_render_box.sprite;
        }

    }



    /// <summary>
    /// Initialize the item slot displaying a name an aimation.
    /// </summary>
    /// <param name="_info">Info.</param>
    /// <param name="_sprite">Sprite.</param>
	public void init(Inventory_item _info, Sprite _sprite = null, AudioClip _help_sound = null)
    {
        // Reactivates the slot, since fill_item_page reuses slots that disable() turned off.
        gameObject.SetActive(true);
        info = _info;
        sp_render_item.sprite = _sprite;
        item_help_sound = _help_sound;
        set_higligth();
        display_quantity();
    }

    /// <summary>
    /// Displays the right quantity only if has more than one item.
    /// </summary>
    private void display_quantity()
    {
        // A quantity of 1 or less shows no number.
        if (info.quantity > 1)
        {
            quantity_text.text = info.quantity.ToString();
        }
        else
        {
            quantity_text.text = string.Empty;
        }
    }

    #region mouse events
    /// <summary>
    /// Disabled the item slot obejct for not displaying empty items.
    /// </summary>
    public void disable()
    {
        // With info null, the hover handlers and set_higligth do nothing for this slot.
        info = null;
        sp_render_item.sprite = null;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Plays the item grab sound and selects the item.
    /// </summary>
    void OnMouseUpAsButton()
    {
        // The sound must come before select_item, because grab_sound checks whether an item is
        // already selected.
        root.inventory.grab_sound(Name);
        root.inventory.select_item(Name);
    }

    /// <summary>
    /// Displays the name of the item when the mouse hover.
    /// </summary>
    void OnMouseEnter()
    {
        if (info != null)
        {
            root.text_manager.txt_mouse.Text = LocalizedName;
        }
    }
    /// <summary>
    /// Undisplays the item name when the mouse leaves the slot.
    /// </summary>
    void OnMouseExit()
    {
        if (info != null)
        {
            root.text_manager.txt_mouse.clear(LocalizedName);
        }
    }
    #endregion

    /// <summary>
    /// Examines the item if has no item selected .
    /// it deselects the buffered item for preventing item combination in the item pop up and prevents item hontpresing.
    /// </summary>
    public void examine_item()
    {
        // Examining works only with nothing selected. The input sleep afterwards stops the same
        // click from being read again.
        if (!root.inventory.has_item_selected())
        {
            root.inventory.deselect_item();
            root.inventory.examine(Name, Description);
            root.inventory.examine_sleep_exeption();
        }
    }

    /// <summary>
    /// Hides the exam quad of the item when you have an item selected.
    /// </summary>
    public void hide_exam_btn()
    {
        // The highlight is refreshed first. The exam button shows only while no item is selected.
        set_higligth();
        if (root.inventory.has_item_selected())
        {
            btn_exam.gameObject.SetActive(false);
            return;
        }

        btn_exam.gameObject.SetActive(true);

    }
    /// <summary>
    /// Check if the item is selected or not and sets the item sprite in the item background
    /// </summary>
    private void set_higligth()
    {
        if (info == null)
        {
            return;
        }

        if (sp_render_box != null)
        {
            // Matching is by name, so every slot holding the selected name is highlighted.
            if (root.inventory.Item_selected == Name)
            {
                if (spr_selected != null)
                {
                    sp_render_box.sprite = spr_selected;
                }
            }
            else
            {
                if (spr_normal != null)
                {
                    sp_render_box.sprite = spr_normal;
                }
            }
        }
    }

}
