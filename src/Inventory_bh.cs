using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This script controls the inventory manager.
/// </summary>

public class Inventory_bh : MonoBehaviour
{

    /// <summary>
    /// Center item position.
    /// The item we use to center the item collection.
    /// </summary>
    public GameObject first_item_position;

    /// <summary>
    /// Farthest right bottom item.
    /// The item that sets the limit of the item grid.
    /// </summary>
    public GameObject max_item_position;

    /// <summary>
    /// The item prefab.
    /// The single item of the collection.
    /// </summary>
    public GameObject item_inventory;

    /// <summary>
    /// Collider for deteccion if mouse is exiting the inventory.
    /// </summary>
    public GameObject mouse_Exit_deteccion;

    /// <summary>
    /// The get item prefab.
    /// Loaded when we collect an item.
    /// </summary>
    public GameObject show_item_prefab;

    /// <summary>
    /// The show description position.
    /// </summary>
    public GameObject show_item_position;

    /// <summary>
    /// The inventory hide "x" when playing with touch screens.
    /// </summary>
    public GameObject close_sign;

    /// <summary>
    /// The size of the collider when inventory is closed.
    /// </summary>
    public PolygonCollider2D collider_detection;

    /// <summary>
    /// The collider size when inventory is open.
    /// </summary>
    public PolygonCollider2D collider_shape;

    /// <summary>
    /// The item sprites.
    /// </summary>
    public Sprite[] item_graf;

    /// <summary>
    /// The vault sprites.
    /// The background inventory sprites.
    /// </summary>
    public Sprite[] vault_sprite;

    /// <summary>
    /// The renderer of the item background.
    /// </summary>
    public SpriteRenderer vault_sprite_renderer;

    /// <summary>
    /// Enables the mouse wheel toggle the inventory.
    /// </summary>
    public bool enable_mouse_wheel = true;

    /// <summary>
    /// The button for deselect the selected item in touchscreens.
    /// </summary>
    public btn_inv_deselect_item btn_deselect_item;

    /// <summary>
    /// The combinations of items manager.
    /// </summary>
    public item_combination_manager combinator = new item_combination_manager();

    /// <summary>
    /// Enables the mouse over show inventory toggle.
    /// </summary>
    public bool enable_mouse_over;

    /// <summary>
    /// Sets if the mouse is over the inventory
    /// </summary>
    private bool mouse_enter;

    /// <summary>
    /// The current collection of items loaded in the inventory
    /// </summary>
    private List<item_inventory_bh> items = new List<item_inventory_bh>();

    /// <summary>
    /// The inventory items graf names.
    /// </summary>
    private List<string> sprite_names = new List<string>();

    /// <summary>
    /// The name of the item selected.
    /// </summary>
    private string item_selected = "none";


    /// <summary>
    /// The name of the currently selected item for give it, after a monologue ends.
    /// </summary>
    private string item_buffered = "none";

    /// <summary>
    /// The next page button.
    /// </summary>
    public btn_inv_change_page nextbtn;

    /// <summary>
    /// The previus page button.
    /// </summary>
    public btn_inv_change_page prevbtn;

    /// <summary>
    /// The next show/hide position of the inventory
    /// </summary>
    private Vector2 target_position;

    /// <summary>
    /// The calculated hide position.
    /// </summary>
    private Vector2 hide_position = Vector2.zero;

    /// <summary>
    /// The current position of the inventory
    /// </summary>
    private Vector2 position;

    /// <summary>
    /// The mouse wheel input.
    /// </summary>
    private Vector2 mouse_scroll;

    /// <summary>
    /// The calculated show position.
    /// </summary>
    private Vector2 show_position = new Vector2(0, 8f);

    /// <summary>
    /// The time left for show the item full screen in the center
    /// </summary>
    float delay_show_item_grab;

    /// <summary>
    /// The time of screen between items
    /// </summary>
    private const float delay_show_item_grab_inc = 1f;

    /// <summary>
    /// The position offset of the first item
    /// </summary>
    private float first_item_offset;

    /// <summary>
    /// The slide/jump speed of the inventory item collection.
    /// </summary>
    private float speed = 50f;

    /// <summary>
    /// The separation of items in the x-axis.
    /// </summary>
    private float item_separation_x = 2.7f;

    /// <summary>
    /// The separation of items in the y-axis.
    /// </summary>
    private float item_separation_y = -1.8f;

    /// <summary>
    /// The row size of the item collection.
    /// </summary>
    private int items_rows = 4;

    /// <summary>
    /// The column size of the item collection.
    /// </summary>
    private int items_colums = 5;

    /// <summary>
    /// The number of items that enter in a page.
    /// </summary>
    private int items_per_page;

    /// <summary>
    /// The number of the page you see.
    /// </summary>
    private int actual_page = 1;

    /// <summary>
    /// The number of the first item that you see.
    /// </summary>
    private int first_item_display;

    /// <summary>
    /// The number of the last item that you see.
    /// </summary>
    private int last_item_display;

    /// <summary>
    /// The number of frames that the inventory udpate function is modified
    /// because its unckecking the mouse scroll wheel.
    /// </summary>
    private int sleep_update_by_frames;

    /// <summary>
    /// If the items are created or not
    /// </summary>
    private bool items_created;


    /// <summary>
    /// True while the inventory is open or sliding open; show() and hide() check it, so repeated
    /// calls in the same state do nothing.
    /// </summary>
    private bool show_state;

    private void Awake()
    {

        // Copies the first path of the open-state shape onto the detection collider, then turns
        // the shape object off so only the detection collider is live for hover and clicks.
        collider_detection.enabled = true;
        collider_detection.SetPath(0, collider_shape.GetPath(0));
        collider_shape.gameObject.SetActive(false);

        // sprite_names is kept in the same order as item_graf, so an index found by name in
        // get_item_sprite is valid in item_graf.
        foreach (Sprite sprite in item_graf)
        {
            sprite_names.Add(sprite.name);
        }
    }



    public string Item_selected
    {
        get
        {
            return item_selected;
        }
    }

    public btn_inv_change_page Nextbtn
    {
        get
        {
            return nextbtn;
        }

        set
        {
            nextbtn = value;
        }
    }

    public btn_inv_change_page Prevbtn
    {
        get
        {
            return prevbtn;
        }

        set
        {
            prevbtn = value;
        }
    }

    /// <summary>
    /// Sets the initial position, registers the inventory, creates the item slots and hides the inventory.
    /// </summary>
    private void Start()
    {
        // root.inventory must be set before Disable(), because Disable deselects and every slot's
        // hide_exam_btn reads root.inventory.
        set_initial_position();
        root.inventory = this;
        // The slide starts from the current local position; target_position starts at
        // Vector2.zero, the same as hide_position, so it stays hidden until show().
        position = transform.localPosition;
        create_items();
        // Disable deactivates this object, so Update and input checks stay off until Enable().
        Disable();
    }

    /// <summary>
    /// Displays a page with a item limit
    /// </summary>
    public void next_page()
    {
        // Advances only if the next page would start inside the item list. Example with 20 per
        // page and 25 items: page 1 gives 0 + 20 < 25, so page 2 shows items 20 to 24.
        if (calculate_first_item_display() + items_per_page < saveload_bh.get_currentGame().get_item_count())
        {
            actual_page++;
            fill_item_page();
        }
    }

    /// <summary>
    /// Display's the previus item collection page.
    /// </summary>
    public void prev_page()
    {
        if (actual_page > 1)
        {
            actual_page--;
            fill_item_page();
        }
    }

    /// <summary>
    /// If you discard the last item of your inventory, this function does a page to page jump
    /// </summary>
    private void check_page_has_items()
    {
        // When the current page now starts past the last item, go back one page. With zero items
        // it stays on the current page and fill_item_page disables every slot.
        if (calculate_first_item_display() >= saveload_bh.get_currentGame().get_item_count()
            && saveload_bh.get_currentGame().get_item_count() > 0)
        {
            prev_page();
        }
        else
        {
            fill_item_page();
        }
    }


    /// <summary>
    /// Sets the first and last item display for this page and conditionaly locks de next/prev page button.
    /// </summary>
    private void set_display_item_page()
    {
        first_item_display = calculate_first_item_display();
        // last_item_display is an exclusive end index. Example: page 2, 20 per page, 25 items
        // gives 20 and 40, clamped to 25 below.
        last_item_display = actual_page * items_per_page;

        // The previous button shows on every page except the first.
        if (first_item_display == 0)
        {
            Prevbtn.hide();
        }
        else
        {
            Prevbtn.show();
        }

        // Uses >= so the next button also hides when the page holds exactly the last item.
        if (last_item_display >= saveload_bh.get_currentGame().get_item_count())
        {
            last_item_display = saveload_bh.get_currentGame().get_item_count();
            Nextbtn.hide();
        }
        else
        {
            Nextbtn.show();
        }
    }

    /// <summary>
    /// Fill a item collection and if it has enough, set the next or the prev page button active.
    /// </summary>
	public void fill_item_page()
    {
        set_display_item_page();

        int i = 0, j = 0;
        // j counts slots from 0. There are items_rows * items_colums slots, which equals
        // items_per_page, so a page never runs past the slot list.
        for (i = first_item_display; i < last_item_display; i++)
        {
            Inventory_item info = saveload_bh.get_currentGame().get_item(i);

            items[j].init(info, get_item_sprite(info.name, info.quantity));
            j++;
        }

        // Slots beyond the page's items are disabled so stale items from a previous page don't
        // show.
        for (i = j; i < items.Count; i++)
        {
            items[i].disable();
        }
    }

    /// <summary>
    /// Gets the item sprite.
    /// </summary>
    /// <returns>The item sprite.</returns>
    /// <param name="_name">Name.</param>
    public Sprite get_item_sprite(string _name, int _q = 1)
    {
        // Lookup order: "spr_items_<name>_<quantity>", then "spr_items_<name>", then item_graf[0].
        // Example: name "rum", quantity 3 tries "spr_items_rum_3" first. item_graf must not be
        // empty.
        int index = sprite_names.IndexOf("spr_items_" + _name + "_" + _q);
        if (index != -1)
        {
            return item_graf[index];
        }
        else
        {
            index = sprite_names.IndexOf("spr_items_" + _name);
            if (index != -1)
            {
                return item_graf[index];
            }
        }
        return item_graf[0];
    }

    /// <summary>
    /// Gets the first item display.
    /// </summary>
    /// <returns>The first item display.</returns>
    private int calculate_first_item_display()
    {
        // Zero-based index of the page's first item. Example: page 3 with 20 per page gives 40.
        return (actual_page - 1) * items_per_page;
    }




    /// <summary>
    /// Calculates the number off columns of your collection based on your window size
    /// </summary>
    private void calculate_display_limits()
    {
        // camera_width * 2 divided by the parent's x scale gives the usable width in this object's
        // local units.
        float max_image_width = (resolution_manager.camera_width * 2) / transform.parent.localScale.x;

        // Measures from the left edge of the first slot, which sits half a separation left of its
        // center.
        float distance = max_image_width - (first_item_position.transform.localPosition.x - (item_separation_x / 2));

        // Example: distance 15 with separation 2.7 gives 5 columns.
        items_colums = Mathf.FloorToInt(distance / item_separation_x);

        // Half the leftover width shifts the grid so it is centered. Example: 15 - 5 * 2.7 = 1.5,
        // so the offset is 0.75.
        first_item_offset = (distance % item_separation_x) / 2;

        // With 4 rows and 5 columns a page holds 20 items.
        items_per_page = items_colums * items_rows;
    }

    /// <summary>
    /// Sets the close sign position in screens taller than the bounduaries of the game.
    /// </summary>
    private void set_close_sign_position()
    {
        if (root.mobile)
        {
            Vector3 close_position = close_sign.transform.localPosition;
            // Same scale conversion as calculate_display_limits, but with a single camera_width.
            close_position.x = resolution_manager.camera_width / transform.parent.localScale.x;
            close_sign.transform.localPosition = close_position;
        }
    }

    #region SHOW ITEM GRAB
    /// <summary>
    /// Show's the collected item feedback.
    /// </summary>
    /// <param name="_name">Name.</param>
    public void show_item_grab(string _name)
    {
        GameObject grab_feedback = Instantiate(show_item_prefab, Vector2.zero, Quaternion.identity);
        // Update keeps subtracting deltaTime until the delay drops to zero or below, so it can end
        // up negative. Clamping makes a new popup start from zero.
        if (delay_show_item_grab < 0f)
        {
            delay_show_item_grab = 0f;
        }

        // The value init returns is stored and handed to the next popup's init, so grabs in quick
        // succession are staggered by it.
        delay_show_item_grab = grab_feedback.GetComponent<show_item_bh>().init(get_item_sprite(_name), delay_show_item_grab, delay_show_item_grab_inc);
    }
    public void reset_change_screen()
    {
        delay_show_item_grab = 0;
    }

    /// <summary>
    /// Gets the item delay time for synchronizing the axamination popups.
    /// </summary>
    /// <returns>The item show delay time</returns>
    public float get_delay_show_item()
    {
        return delay_show_item_grab;
    }
    #endregion



    /// <summary>
    /// Calculates the page size of the inventory and adds the item prefabs and children to its collection.
    /// </summary>
    private void create_items()
    {
        // Slots are built only once. reset_items clears the flag to force a rebuild.
        if (!items_created)
        {
            int i, j;
            calculate_display_limits();
            for (i = 0; i < items_rows; i++)
            {
                for (j = 0; j < items_colums; j++)
                {
                    GameObject item;
                    // Column j moves right by 2.7 plus the centering offset, and row i moves down
                    // by 1.8. Example: j = 2, i = 1 gives x + 5.4 + offset and y - 1.8.
                    Vector3 item_position = first_item_position.transform.localPosition + new Vector3((j * item_separation_x) + first_item_offset, (i * item_separation_y), first_item_position.transform.localPosition.z - 0.01f);
                    item = Instantiate(item_inventory, item_position, Quaternion.identity);
                    // Instantiate treats the position as world space. After parenting,
                    // localPosition is set again so the value is relative to the inventory.
                    item.transform.parent = transform;
                    item.transform.localPosition = item_position;
                    item.transform.localScale = transform.localScale;

                    // The first slot of each row has no left separator. SendMessage reaches the
                    // private hide_separator on the slot.
                    if (j == 0)
                    {
                        item.SendMessage("hide_separator");
                    }

                    // Slots are added row by row, which is the order fill_item_page fills them in.
                    items.Add(item.GetComponent<item_inventory_bh>());
                }
            }
            items_created = true;
        }
    }


    /// <summary>
    /// Reset the entire page of items, for resolution changes.
    /// </summary>
    private void reset_items()
    {
        print("reseting items");
        foreach (item_inventory_bh item in items)
        {
            // Destroy only takes effect at the end of the frame, so the list is replaced rather
            // than relying on the objects being gone.
            Destroy(item.gameObject);
        }

        items = new List<item_inventory_bh>();

        items_created = false;

        // Rebuilding recalculates the columns and items_per_page from the current camera width.
        create_items();

        fill_item_page();

    }

    /// <summary>
    /// Sets the inventory initial position at an offset of z = 3 from the camera.
    /// </summary>
    private void set_initial_position()
    {
        // Only z changes: the parent is placed 3 units in front of the main camera along z.
        transform.parent.position = new Vector3(transform.position.x, transform.position.y, Camera.main.transform.position.z + 3);
    }



    /// <summary>
    /// Buffers the item selected for giving it after.
    /// </summary>
    public void buffer_item_selected()
    {
        // Copies the selection so Disable can clear it and Enable can restore it.
        item_buffered = item_selected;
    }

    /// <summary>
    /// Sets as selected the buffered item.
    /// </summary>
    public void reselect_item()
    {
        // Restores the buffered item only when nothing is selected at that moment.
        if (item_buffered != "none" && item_selected == "none")
        {
            select_item(item_buffered);
            item_buffered = null;
        }
    }


    #region OPEN - CLOSE INVENTORY

    /// <summary>
    /// Disables the inventory and deselect the item.
    /// </summary>
    public void Disable()
    {
        // The buffer must be taken before deselect_item, or it would hold "none".
        buffer_item_selected();
        deselect_item();
        gameObject.SetActive(false);
    }


    /// <summary>
    /// enable the inventory and set's the same position as the player
    /// </summary>
    public void Enable()
    {
        // Activate first so the slots can be filled. Fill before reselecting so the slots have
        // their info when the highlight is applied.
        gameObject.SetActive(true);
        set_initial_position();
        fill_item_page();
        reselect_item();
    }




    /// <summary>
    /// Hides the inventory if the mouse leaves its boundaries
    /// </summary>
    private void checkMouseOver()
    {
        // The detection collider carries the open shape copied in Awake.
        if (collider_detection.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition)))
        {
            // Works on edges only: acts once on entering and once on leaving, not every frame.
            if (!mouse_enter)
            {
                // Hover opens the inventory only when enable_mouse_over is set, but leaving always
                // closes it.
                if (enable_mouse_over)
                {
                    show();
                }
                mouse_enter = true;
            }
        }
        else
        {
            if (mouse_enter)
            {
                hide();
                mouse_enter = false;
            }
        }
    }
    /// <summary>
    /// When you click in the close sign.
    /// </summary>
	private void click_exit()
    {
        hide();
    }
    private void click_show()
    {
        show();
    }

    private void OnMouseUpAsButton()
    {
        click_show();
    }

    /// <summary>
    /// Moves the position of the inventory show the children and set the right vault background state.
    /// </summary>
	private void show()
    {
        if (show_state == false)
        {
            // Stops the player's walk and pending actions before the inventory takes input.
            root.player_script.cancel_walk();
            root.player_script.clean_character_actions();
            show_state = true;
            root.player_script.hide_verb_coin();
            // Slots are rebuilt for a new window size before the inventory opens.
            check_resolution_change();
            mouse_Exit_deteccion.SetActive(true);
            target_position = show_position;
            // vault_sprite[1] is the open background and [0] the closed one, so the array needs at
            // least two entries.
            vault_sprite_renderer.sprite = vault_sprite[1];
            if (root.mobile)
            {
                // The close sign is repositioned on every open, since the camera width may have
                // changed.
                set_close_sign_position();
                close_sign.SetActive(show_state);
            }
        }
    }

    /// <summary>
    /// Hides the inventory and set the detection mouser off.
    /// </summary>
	private void hide()
    {
        if (show_state == true)
        {
            show_state = false;
            mouse_Exit_deteccion.SetActive(false);
            target_position = hide_position;
            vault_sprite_renderer.sprite = vault_sprite[0];
            if (root.mobile)
            {
                close_sign.SetActive(show_state);
            }
        }
    }
    #endregion


    /// <summary>
    /// Checks the key and mouse input and render the next slide position of the inventory.
    /// </summary>
	private void Update()
    {
        // While sleeping, input, movement and hover checks are skipped for that many frames.
        // examine_sleep_exeption sets it to 1.
        if (sleep_update_by_frames <= 0)
        {
            check_key_press();
            check_mouse_wheel();
            render_movement();
            checkMouseOver();
        }
        else
        {
            sleep_update_by_frames--;
        }

        // The grab-popup countdown keeps running even while the update sleeps.
        if (delay_show_item_grab > 0)
        {
            delay_show_item_grab -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Checks if the window size changes, for resetting the item collection.
    /// </summary>
    private void check_resolution_change()
    {
        if (resolution_manager.redraw_inventory)
        {
            // The flag is cleared first so one resolution change causes exactly one rebuild.
            resolution_manager.redraw_inventory = false;
            reset_items();
        }
    }

    /// <summary>
    /// Checks the key presse for opeing the inventory.
    /// </summary>
    private void check_key_press()
    {
        if (Input.GetKeyDown(KeyCode.I))
        {
            smart_open_close_inventory();
        }
    }


    public void smart_open_close_inventory()
    {
        if (show_state)
        {
            hide();
        }
        else
        {
            show();
        }

    }

    /// <summary>
    /// Gets an input of the mouse wheel and based on its direction, show or hide the inventory.
    /// </summary>
	private void check_mouse_wheel()
    {
        if (enable_mouse_wheel)
        {
            mouse_scroll = Input.mouseScrollDelta;

            // Scrolling up opens the inventory and scrolling down closes it.
            if (mouse_scroll.y > 0)
            {
                show();
            }

            if (mouse_scroll.y < 0)
            {
                hide();
            }
        }
    }

    /// <summary>
    /// Slide the inventory around the screen.
    /// </summary>
	private void render_movement()
    {
        if (position != target_position)
        {
            // MoveTowards never overshoots the target. At speed 50 the inventory moves at most 50
            // units per second.
            position = Vector2.MoveTowards(position, target_position, speed * Time.deltaTime);
        }

        transform.localPosition = position;
    }

    /// <summary>
    /// Deselect the item.
    /// </summary>
    public void deselect_item()
    {
        // The pointer and the mobile button update only when a selection actually existed. The
        // exam buttons below are refreshed in every case.
        if (item_selected != "none")
        {
            item_selected = "none";
            root.mouse_pointer.display_selected_item();
            if (root.mobile)
            {

                btn_deselect_item.hide();
            }
        }
        check_hide_exam_btn();

    }

    /// <summary>
    /// Check if there is an item selected.
    /// </summary>
    /// <returns><c>true</c>, if item selected was found, <c>false</c> otherwise.</returns>
    public bool has_item_selected()
    {
        if (item_selected != "none")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Selects or deselects an item  or trys to execute a item conbination.
    /// </summary>
	public void select_item(string _item)
    {
        // First click selects, clicking the same item again deselects, and clicking another item
        // tries combining with the selected one as first.
        if (item_selected == "none")
        {
            Inventory_item info = root.get_item(_item);
            // Only an item that root.get_item finds can become selected.
            if (info != null)
            {
                item_selected = _item;
                root.mouse_pointer.display_selected_item(get_item_sprite(item_selected, info.quantity));
                check_hide_exam_btn();
                if (root.mobile)
                {
                    // The mobile button uses the sprite for quantity 1, while the pointer above
                    // uses the held quantity.
                    btn_deselect_item.set_sprite(get_item_sprite(item_selected));
                }
            }
        }
        else
        {
            if (item_selected == _item)
            {
                deselect_item();
            }
            else
            {
                // The selection is kept here. It is cleared by combination_succeded or by
                // create_combination_monologue when deselecting.
                combinator.try_combination(item_selected, _item);

            }
        }
    }


    /// <summary>
    /// Deselect the item used in the combination.
    /// and checks if the page should jump back for not displaying an empty collection.
    /// </summary>
    public void combination_succeded()
    {
        // Deselect first so the slots redraw without the highlight, then step back a page if the
        // current one is now empty.
        deselect_item();
        check_page_has_items();
    }

    /// <summary>
    /// Updates the examine button and highlight of every item slot in the collection.
    /// </summary>
    private void check_hide_exam_btn()
    {
        foreach (item_inventory_bh slot in items)
        {
            slot.hide_exam_btn();
        }
    }

    /// <summary>
    /// Uncheck the inputs in the update function and open_close_inventory.
    /// this workaround is for not the checking the wheel input position when you call the examine pop up in pc browser.
    /// </summary>
    public void examine_sleep_exeption()
    {
        // Clearing mouse_enter makes the next overlap count as a fresh entry. The one-frame sleep
        // skips that frame's wheel and hover checks.
        mouse_enter = false;
        sleep_update_by_frames = 1;
    }


    /// <summary>
    /// If the examined item its a especial item it treats it different from a normal item.
    /// </summary>
    /// <param name="_name">Name.</param>
    /// <param name="_desc">Desc.</param>
    public void examine(string _name, string _desc)
    {

        switch (_name)
        {
            case "biology_book":
                open_biologybook();
                break;
            case "ghost_book":
                open_ghostbook();
                break;

            // The wallet is removed and replaced by the empty wallet and romkeys, so this branch
            // can only run once.
            case "mongoose_wallet":
                root.create_description_monologue(_desc, "_");
                root.remove_item("mongoose_wallet");
                root.add_item("mongoose_wallet_empty");
                root.add_item(constNames.romkeys);
                break;

            case "empty_glass_long":
                root.create_description_monologue("empty_glass_desc", "_");
                break;

            case "surv_mag":
                // The event makes sure the coupon is given only once. Later examinations show the
                // normal description.
                if (!root.get_event("cid_gets_discount"))
                {
                    root.add_item("disc_coupon", 1, true);
                    root.add_event("cid_gets_discount");
                    root.create_description_monologue("surv_mag_desc_item", "_");

                }
                else
                {
                    root.create_description_monologue(_desc, "_");
                }
                break;
            case "bone":
                root.create_description_monologue("cant_look", "_");
                break;

            default:
                root.create_description_monologue(_desc, "_");
                break;
        };

    }

    /// <summary>
    /// Opens the details of de nail biology page.
    /// </summary>
    private void open_biologybook()
    {
        GameObject biology_book = Instantiate(root.Obj_repo.biology_book);
        // Parented to the camera at z 0.5 so the book follows the camera and sits in front of it.
        biology_book.transform.parent = Camera.main.transform;
        biology_book.transform.localPosition = new Vector3(0f, 0f, 0.5f);
        music_manager.play_sound(root.Obj_repo.sfx_book);
    }

    /// <summary>
    /// Open the details of the cid diary.
    /// </summary>
    private void open_ghostbook()
    {
        GameObject ghost_book = Instantiate(root.Obj_repo.ghost_book);
        ghost_book.transform.parent = Camera.main.transform;
        ghost_book.transform.localPosition = new Vector3(0f, 0f, 0.5f);
    }



    /// <summary>
    /// Play a sound that matches with the taken item.
    /// If there's an item selected it doesn't grab.
    /// </summary>
	public void grab_sound(string _name = constNames.none)
    {
        // No sound is played while an item is selected, since that click combines or deselects
        // instead of grabbing.
        if (item_selected == constNames.none)
        {
            switch (_name)
            {

                case constNames.clam_ink:
                case constNames.quill_and_ink:
                case constNames.evil_juice_bottle:
                case constNames.whiskey:
                case constNames.empty_glass:
                case constNames.empty_glass_long:
                case constNames.glas_fernet:
                case constNames.glas_of_beer:
                case constNames.pills_glass:
                case constNames.sewer_water_glass:
                case constNames.water_glass:
                case constNames.glue_solvent:
                case constNames.flash_of_diet_soda:
                case constNames.rum:
                case constNames.cafe_muerte:
                case constNames.worm_sufle:

                    music_manager.play_sound(root.Obj_repo.sfx_bottle);
                    break;

                case constNames.plush_snake:
                case constNames.crab:
                    music_manager.play_sound(root.Obj_repo.sfx_toy);
                    break;

                case constNames.few_gold_coins:
                case constNames.under_gold_coins:
                case constNames.lot_of_money:
                    music_manager.play_sound(root.Obj_repo.sfx_coin);
                    break;

                case constNames.radio:
                case constNames.potasium_deton:
                case constNames.potasium_deton_juice:
                case constNames.potasium_deton_ruber:
                case constNames.potasium_deton_ruber_juice:
                case constNames.cidtrap_cable_and_hook:
                case constNames.cidtrap_cable:
                case constNames.gears:
                case constNames.oiled_chain:
                case constNames.rusty_chain:
                    music_manager.play_sound(root.Obj_repo.sfx_chain);
                    break;
                case constNames.hammer:
                case constNames.hammer_and_nails:
                case constNames.metal_horse:
                case constNames.nails:
                case constNames.iron_rod:
                case constNames.screwdriver_bit:
                case constNames.multy_screwdriver_empty:
                case constNames.screwdriver:
                case constNames.gold_medal:
                case constNames.romkeys:
                case constNames.bath_key:
                case constNames.basement_key:
                    music_manager.play_sound(root.Obj_repo.sfx_key);
                    break;

                case constNames.item_ruby:
                case constNames.diamond:
                    music_manager.play_sound(root.Obj_repo.sfx_grab_diamond);
                    break;

                case constNames.ectoplasm:
                case constNames.gost_ecto:
                case constNames.worst_seahorse:
                case constNames.dead_fish:
                    music_manager.play_sound(root.Obj_repo.sfx_fart);
                    break;

                // Items not listed above get the generic grab sound.
                default:
                    music_manager.play_sound(root.Obj_repo.sfx_grab_item);
                    break;
            }
        }
    }
}
