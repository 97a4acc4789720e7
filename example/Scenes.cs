// The host's part, as Unity would do it from the game's scenes: there are no scene files here, so the
// objects each scene holds are built in code when SceneManager.sceneLoaded is raised, with blank
// placeholder sprites and sounds. The tests build their rooms with the same pieces.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Boot builds the first scene directly and registers a builder for each other scene name; later
/// scenes get their objects from the sceneLoaded handler when SceneManager loads that name. room,
/// character, hotspot, spawn and the pieces at the end are public so a test can put its own rooms
/// together from them.
/// </summary>
public static class Scenes
{
    // what each scene holds, by the scene's name; a test adds its own rooms
    public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
    /// <summary>
    /// One name serves three uses: the builder key set in Boot, the scene the menu's new game
    /// button changes to, and the scene Program waits for, so changing it here changes all three
    /// together.
    /// </summary>
    public static string first_room = "cid_bedroom";

    /// <summary>
    /// At each Boot every name here is registered through Host.RegisterResource with a blank
    /// 120-second clip of that name.
    /// </summary>
    static readonly string[] music = { "music_basement", "music_cript", "music_title", "music_beach", "music_tabern",
                                       "music_main_menu", "music_intro", "music_main_act2", "music_main" };

    // A new start of the game: the engine and the game's static state as at launch, the first scene built.
    public static root Boot(string data_path)
    {
        Host.Reset();
        // The statics are restored before any of the game's code runs in this start, so nothing a
        // previous Boot in the same process left in them carries over.
        reset_statics();
        Host.SetPersistentDataPath(data_path);
        // resolution_manager's launch values are read from the screen, which starts as the player left it
        resolution_manager.fullscreen = Screen.fullScreen;
        resolution_manager.screen_width = Screen.width;
        resolution_manager.screen_height = Screen.height;
        // A fixed seed makes UnityEngine.Random give the same sequence on every start, so runs can
        // be repeated.
        UnityEngine.Random.InitState(1);
        // Each clip lasts 120 s, which at 44100 Hz mono is 5,292,000 samples.
        foreach (string m in music) Host.RegisterResource(m, clip(m, 120f));

        // Clearing drops any rooms a test registered earlier, so a test adds its own rooms after
        // Boot returns.
        builders.Clear();
        builders["splash_copyright"] = splash_copyright;
        builders["main_menu"] = main_menu;
        builders[first_room] = () => room(first_room);
        // The builder is looked up when a scene loads, not when the handler is added, so rooms
        // added after Boot still apply; a scene name with no builder loads with nothing in it.
        SceneManager.sceneLoaded += (scene, mode) => { if (builders.ContainsKey(scene.name)) builders[scene.name](); };

        root game = null;
        // The first scene is built inside Host.Build instead of through sceneLoaded; the lambda
        // stores the root it creates so Boot can return it.
        Host.Build(() => game = first_scene());
        return game;
    }

    // The game's classes keep their state in statics: a new run of the program starts them as they were
    // at launch. Their launch values are taken once, before any of the game's code has run.
    static Dictionary<FieldInfo, object> launch_values;

    public static void reset_statics()
    {
        // The snapshot is taken only on the first call; every later call just restores from it.
        if (launch_values == null)
        {
            launch_values = new Dictionary<FieldInfo, object>();
            foreach (Type t in typeof(root).Assembly.GetTypes())
            {
                // An open generic type has no static fields of its own to read, and its class
                // constructor cannot be run, so it is skipped.
                if (t.IsGenericTypeDefinition) continue;
                // Running each static constructor first makes the field initializers set the
                // launch values before they are read.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                // DeclaredOnly reads each type's own statics once; an inherited static is read
                // with the type that declares it.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) launch_values[f] = fresh(f.GetValue(null));
            }
        }
        // A new copy is made at every restore, so the game never changes the snapshot: a static
        // list holding 2 entries comes back as a new list holding those 2 entries after each
        // reset.
        foreach (KeyValuePair<FieldInfo, object> v in launch_values) v.Key.SetValue(null, fresh(v.Value));
    }

    // a copy of a launch value that the game may change without touching the launch value
    static object fresh(object value)
    {
        // Strings, boxed value types and Unity objects are handed back as they are, not copied.
        if (value == null || value is string || value.GetType().IsValueType || value is UnityEngine.Object) return value;
        if (value is Array)
        {
            // Clone gives an array of the same element type and length; each element is then
            // replaced by its own copy.
            Array a = (Array)((Array)value).Clone();
            for (int i = 0; i < a.Length; i++) a.SetValue(fresh(a.GetValue(i)), i);
            return a;
        }
        if (value is System.Collections.IDictionary)
        {
            // A new dictionary of the same concrete type is made with its parameterless
            // constructor, and each key and value is copied into it.
            System.Collections.IDictionary d = (System.Collections.IDictionary)Activator.CreateInstance(value.GetType());
            foreach (System.Collections.DictionaryEntry e in (System.Collections.IDictionary)value) d.Add(fresh(e.Key), fresh(e.Value));
            return d;
        }
        // Arrays also implement IList but are fixed-size, which is why the array case has to come
        // before this one.
        if (value is System.Collections.IList)
        {
            System.Collections.IList l = (System.Collections.IList)Activator.CreateInstance(value.GetType());
            foreach (object e in (System.Collections.IList)value) l.Add(fresh(e));
            return l;
        }
        // An object of one of the game's own classes is cloned field by field, each field copied
        // again through fresh; objects from any other assembly are returned shared.
        if (value.GetType().Assembly == typeof(root).Assembly)
        {
            // MemberwiseClone is protected, so it is called through reflection.
            object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
            foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                f.SetValue(copy, fresh(f.GetValue(value)));
            return copy;
        }
        return value;
    }

    // ---- the first scene: root and what lives across scenes ----
    static root first_scene()
    {
        camera(Vector3.zero);

        // The game manager carries the audio source, music_manager, the object repository and
        // root.
        GameObject manager = obj("game_manager", null, Vector3.zero);
        manager.AddComponent<AudioSource>();
        manager.AddComponent<music_manager>();
        Obj_repository repo = manager.AddComponent<Obj_repository>();
        fill_repository(repo);
        // root is added only after the repository has been filled, so the repository already holds
        // its pieces when root arrives.
        root game = manager.AddComponent<root>();

        GameObject achievements = obj("achievements", manager.transform, Vector3.zero);
        achievements_listener listener = achievements.AddComponent<achievements_listener>();
        listener.game_api = achievements.AddComponent<SteamManager>();

        // At z -9 the fader sits in front of the scene, and its 100×100 collider covers the whole
        // view, which is why Program waits for the fader to go inactive before it taps.
        GameObject fader = obj("screen_fader", null, new Vector3(0, 0, -9));
        SpriteRenderer fade_sprite = fader.AddComponent<SpriteRenderer>();
        // 2000×2000 pixels at 100 pixels per unit make 20×20 world units.
        fade_sprite.sprite = sprite("black", 2000, 2000);
        fader.AddComponent<BoxCollider2D>().size = new Vector2(100, 100);
        screen_fade_bh fade = fader.AddComponent<screen_fade_bh>();
        GameObject loading = obj("loading_text", null, Vector3.zero);
        loading.AddComponent<Canvas>();
        GameObject loading_label = obj("text", loading.transform, Vector3.zero);
        loading_label.AddComponent<Text>().text = "Loading...";
        loading_object_bh loading_script = loading.AddComponent<loading_object_bh>();
        loading_script.text_go = loading_label;
        // The loading text starts hidden; the fader is given both the object and its script.
        loading.SetActive(false);
        fade.loading_text = loading;
        fade.loading_text_script = loading_script;
        return game;
    }

    static void fill_repository(Obj_repository repo)
    {
        // Every public AudioClip field of Obj_repository gets a half-second clip (22050 samples)
        // named after the field.
        foreach (FieldInfo f in typeof(Obj_repository).GetFields())
            if (f.FieldType == typeof(AudioClip)) f.SetValue(repo, clip(f.Name, 0.5f));
        repo.hotspot_normal = sprite("hotspot_normal", 64, 64);
        repo.hotspot_arrow = sprite("hotspot_arrow", 64, 64);
        repo.mobile_btns = mobile_buttons();
        repo.biology_book = book("biology_book", null);
        List<string> ghost_pages = new List<string>();
        // Eleven pages, ghost_book_1 to ghost_book_11; the biology book gets null and so keeps the
        // pages BiologyBook_bh already has.
        for (int i = 1; i <= 11; i++) ghost_pages.Add("ghost_book_" + i);
        repo.ghost_book = book("ghost_book", ghost_pages);
        repo.btn_dialog_item = dialog_button();
    }

    // a book opened from the inventory: its page text and its next / previous page buttons
    static GameObject book(string name, List<string> pages)
    {
        GameObject go = Host.Prefab(name);
        go.AddComponent<SpriteRenderer>().sprite = sprite(name, 1200, 800);
        BiologyBook_bh bh = go.AddComponent<BiologyBook_bh>();
        if (pages != null) bh.pages = pages;
        bh.txt_page = text("page", go.transform, Vector3.zero);
        // The next button sits at x 5 and the previous one at x -5, both 3 units below the page.
        bh.next = book_page_button(go.transform, bh, new Vector3(5, -3, 0), true);
        bh.prev = book_page_button(go.transform, bh, new Vector3(-5, -3, 0), false);
        return go;
    }

    static change_book_page_bh book_page_button(Transform parent, BiologyBook_bh book, Vector3 position, bool next)
    {
        GameObject b = obj(next ? "btn_next" : "btn_prev", parent, position);
        b.AddComponent<SpriteRenderer>().sprite = sprite(b.name, 64, 64);
        b.AddComponent<BoxCollider2D>();
        change_book_page_bh page = b.AddComponent<change_book_page_bh>();
        page.parent = book;
        page.next_page = next;
        return page;
    }

    // a conversation's choice: its text over a background whose collider takes the taps for the button
    static GameObject dialog_button()
    {
        GameObject btn = Host.Prefab("btn_dialog_item");
        btn_dialog_bh bh = btn.AddComponent<btn_dialog_bh>();
        bh.background = obj("background", btn.transform, Vector3.zero);
        bh.background.AddComponent<SpriteRenderer>().sprite = sprite("dialog_back", 100, 100);
        bh.background.AddComponent<BoxCollider2D>();
        // Taps land on the background's collider, and dialog_collider_mouseEvents_bh hands them on
        // to the button through _parent.
        bh.background.AddComponent<dialog_collider_mouseEvents_bh>()._parent = bh;
        bh.display_text = text("text", btn.transform, Vector3.zero);
        // At scale 0.01 a text 100 units wide covers 1 world unit; text_size is the same transform
        // cast, which works because text() creates it with a RectTransform.
        bh.display_text.transform.localScale = new Vector3(0.01f, 0.01f, 1);
        bh.text_size = (RectTransform)bh.display_text.transform;
        return btn;
    }

    // the verb menu's three buttons (grab, look, talk) and the label with the object's name
    static GameObject mobile_buttons()
    {
        GameObject canvas = Host.Prefab("mobile_btns");
        canvas.AddComponent<Canvas>();
        GameObject btns = obj("btns", canvas.transform, Vector3.zero);
        foreach (string name in new[] { "btn_grab", "btn_look", "btn_talk" })
        {
            GameObject b = obj(name, btns.transform, Vector3.zero);
            b.AddComponent<SpriteRenderer>().sprite = sprite(name, 128, 128);
            text(name + "_text", b.transform, Vector3.zero);
        }
        // The label for the object's name sits one unit under the three verb buttons.
        text("name", btns.transform, new Vector3(0, -1, 0));
        return canvas;
    }

    // ---- splash and menu ----
    static void splash_copyright()
    {
        camera(Vector3.zero);
        GameObject logo = obj("copyright", null, Vector3.zero);
        logo.AddComponent<SpriteRenderer>().sprite = sprite("copyright", 800, 400);
        change_scene_timer timer = logo.AddComponent<change_scene_timer>();
        // After the timer the splash changes to main_menu, the scene Program waits for first.
        timer.scene_name = "main_menu";
    }

    static void main_menu()
    {
        Camera cam = camera(Vector3.zero);
        // The zoom effect is added after the size is set, so its Awake takes 8 as its starting
        // target.
        cam.orthographicSize = 8f;
        Effect_zoom_camera zoom = cam.gameObject.AddComponent<Effect_zoom_camera>();

        GameObject new_game = obj("btn_new_game", null, new Vector3(0, -1, 0));
        SpriteRenderer new_game_sprite = new_game.AddComponent<SpriteRenderer>();
        new_game_sprite.sprite = sprite("btn_new_game", 300, 100);
        // The new game button starts fully transparent with its collider turned off; both are
        // handed to start_click below through sp_render_array and colliders.
        new_game_sprite.color = new Color(1, 1, 1, 0);
        BoxCollider2D new_game_collider = new_game.AddComponent<BoxCollider2D>();
        new_game_collider.size = new Vector2(3, 1);
        new_game_collider.enabled = false;
        // A tap on the button changes to first_room.
        new_game.AddComponent<change_scene>().scene_name = first_room;

        // The title sits at z 1, behind the button, and its 100×100 collider takes taps anywhere
        // on the screen.
        GameObject title = obj("title", null, new Vector3(0, 0, 1));
        title.AddComponent<SpriteRenderer>().sprite = sprite("title", 1920, 1080);
        BoxCollider2D title_collider = title.AddComponent<BoxCollider2D>();
        title_collider.size = new Vector2(100, 100);
        start_click start = title.AddComponent<start_click>();
        start.self_collider = title_collider;
        start.colliders = new[] { new_game_collider };
        start.sp_render_array = new[] { new_game_sprite };
        start.cam_zoom_script = zoom;
    }

    // ---- a room: camera, the game's UI, the floor the player walks on and the player ----
    public class Room
    {
        public Camera camera;
        public NodeGrid floor;
        public Game_Character player;
        public verb_menu verbs;
        public Inventory_bh inventory;
        public floating_text_manager texts;
    }

    // The floor is a polygon (by default a wide rectangle); spawns are named Respawn points.
    public static Room room(string name, Vector2[] floor_shape = null, Vector3? player_position = null, Action<Room> content = null)
    {
        Room r = new Room();
        // The room camera stands at z -10, in front of everything the room builds.
        r.camera = camera(new Vector3(0, 0, -10));
        camera_movement cam_move = r.camera.gameObject.AddComponent<camera_movement>();
        // The two tagged bounds mark the camera's area, from (-20, 10) to (20, -10): 40 by 20
        // units.
        obj("top_left_bound", null, new Vector3(-20, 10, 0)).tag = "camera_top_left_bound";
        obj("bot_right_bound", null, new Vector3(20, -10, 0)).tag = "camera_bot_right_bound";

        // The UI is built before the player so r.verbs exists when the player is given it below.
        build_ui(r);

        GameObject floor = obj("floor", null, Vector3.zero);
        PolygonCollider2D shape = floor.AddComponent<PolygonCollider2D>();
        // The default floor runs from x -15 to 15 and y -5 to 0; the default player spot (0, -2)
        // and Program's target (6, -3) both lie inside it.
        shape.points = floor_shape ?? new[] { new Vector2(-15, -5), new Vector2(15, -5), new Vector2(15, 0), new Vector2(-15, 0) };
        r.floor = floor.AddComponent<NodeGrid>();
        r.floor.grid_collider = shape;
        // Nodes are baked only after grid_collider is set, since they come from that shape.
        r.floor.prebake_nodes();

        // The player is made before content runs, so a room's content can use r.player.
        r.player = character("cid", player_position ?? new Vector3(0, -2, 0), r.floor);
        r.player.tag = "Player";
        r.player.verb_menu_instance = r.verbs;
        r.player.camera_properties = r.player.gameObject.AddComponent<camera_position>();
        cam_move.camera_target = r.player.gameObject;

        // Content runs after the player and before the input collider is added.
        if (content != null) content(r);

        // the full-screen collider that takes the clicks on the floor, behind everything
        GameObject input = obj("player_input", r.camera.transform, new Vector3(0, 0, 90));
        // As a child of the camera at local z 90 it sits at world z 80, behind everything, and
        // follows the camera; its 200×200 size covers the whole view.
        input.AddComponent<BoxCollider2D>().size = new Vector2(200, 200);
        input.AddComponent<Control_Player_Input>();
        return r;
    }

    // a character: Game_Character with its body (an Animator and its sprite) and the point its lines hang from
    public static Game_Character character(string name, Vector3 position, NodeGrid floor)
    {
        GameObject go = obj(name, null, position);
        GameObject body = obj("body", go.transform, Vector3.zero);
        body.AddComponent<Animator>();
        SpriteRenderer body_sprite = body.AddComponent<SpriteRenderer>();
        // 100×200 pixels make a body 1 unit wide and 2 units tall; its lines hang from 3 units
        // above the character's origin.
        body_sprite.sprite = sprite(name, 100, 200);
        GameObject text_position = obj("text_position", go.transform, new Vector3(0, 3, 0));
        GameObject direction = obj("direction", go.transform, Vector3.zero);
        Game_Character c = go.AddComponent<Game_Character>();
        // This finds the Animator added to the body above.
        c.body = body.GetComponent<Animator>();
        c.sp_render = body_sprite;
        c.transform_body = body.transform;
        c.text_position = text_position;
        c.direction_pointer = direction;
        c.PathFinder = floor;
        return c;
    }

    static void build_ui(Room r)
    {
        // The UI layers step toward the camera at z -10: ui at -5, texts at -6, the mouse pointer
        // at -7.
        GameObject ui = obj("ui", null, new Vector3(0, 0, -5));
        GameObject options = obj("options", ui.transform, Vector3.zero);
        check_position_to_size options_position = options.AddComponent<check_position_to_size>();
        ui.AddComponent<set_ui_container>().reset_obj = new[] { options_position };

        GameObject texts = obj("texts", null, new Vector3(0, 0, -6));
        floating_text player_text = floating(texts.transform, "txt_player");
        floating_text mouse_text = floating(texts.transform, "txt_mouse");
        // Two further text lines beside the player's line and the mouse text.
        floating_text[] extra = { floating(texts.transform, "txt_extra_0"), floating(texts.transform, "txt_extra_1") };
        r.texts = texts.AddComponent<floating_text_manager>();
        r.texts.txt_player = player_text;
        r.texts.txt_mouse = mouse_text;
        r.texts.txt_extra = extra;

        GameObject pointer = obj("mouse_pointer", null, new Vector3(0, 0, -7));
        GameObject pointer_item = obj("item", pointer.transform, Vector3.zero);
        pointer.AddComponent<Mouse_pointer_bh>().item_renderer = pointer_item.AddComponent<SpriteRenderer>();

        // With a null parent the inventory holder sits at the scene's root, not under ui.
        r.inventory = inventory(null);

        GameObject verbs = obj("verb_menu", null, Vector3.zero);
        verbs.tag = "verb_menu";
        r.verbs = verbs.AddComponent<verb_menu>();
        r.verbs.sp_render = verbs.AddComponent<SpriteRenderer>();
        // Three BoxCollider2D components of default size on the same object, one each for use,
        // lookAt and talkTo.
        r.verbs.use = verbs.AddComponent<BoxCollider2D>();
        r.verbs.lookAt = verbs.AddComponent<BoxCollider2D>();
        r.verbs.talkTo = verbs.AddComponent<BoxCollider2D>();
    }

    static Inventory_bh inventory(Transform ui)
    {
        GameObject holder = obj("inventory_holder", ui, new Vector3(0, -4.5f, 0));
        // kept at the bottom of the camera's view, as the game's UI pieces are
        check_position_to_size anchor = holder.AddComponent<check_position_to_size>();
        anchor.bottom = true;
        anchor.update_position = true;
        GameObject go = obj("inventory", holder.transform, Vector3.zero);
        Inventory_bh inv = go.AddComponent<Inventory_bh>();
        inv.first_item_position = obj("first_item", go.transform, new Vector3(-6, 0, 0));
        inv.max_item_position = obj("max_item", go.transform, new Vector3(6, -5, 0));
        inv.mouse_Exit_deteccion = obj("mouse_exit", go.transform, Vector3.zero);
        // The collider for the pointer leaving the inventory covers 100×100 units and starts
        // inactive.
        inv.mouse_Exit_deteccion.AddComponent<BoxCollider2D>().size = new Vector2(100, 100);
        inv.mouse_Exit_deteccion.SetActive(false);
        inv.show_item_position = obj("show_item_position", go.transform, Vector3.zero);
        inv.close_sign = obj("close_sign", go.transform, Vector3.zero);
        inv.close_sign.SetActive(false);
        inv.collider_detection = go.AddComponent<PolygonCollider2D>();
        GameObject shape = obj("shape", go.transform, Vector3.zero);
        inv.collider_shape = shape.AddComponent<PolygonCollider2D>();
        // the open inventory's panel: it reaches down to where the closed inventory was tapped
        inv.collider_shape.points = new[] { new Vector2(-8, -9), new Vector2(8, -9), new Vector2(8, 1), new Vector2(-8, 1) };
        inv.vault_sprite = new[] { sprite("vault_closed", 64, 64), sprite("vault_open", 64, 64) };
        inv.vault_sprite_renderer = go.AddComponent<SpriteRenderer>();
        // Index 0 is the empty picture, so the item at position i of constNames.itemsNames has its
        // picture at index i + 1.
        List<Sprite> items = new List<Sprite> { sprite("spr_items_none", 64, 64) };
        foreach (string item in constNames.itemsNames) items.Add(sprite("spr_items_" + item, 64, 64));
        inv.item_graf = items.ToArray();
        inv.item_inventory = item_slot();
        inv.show_item_prefab = Host.Prefab("show_item");
        inv.show_item_prefab.AddComponent<SpriteRenderer>();
        inv.show_item_prefab.AddComponent<show_item_bh>();

        // the deselect and page buttons under the item rows
        GameObject deselect = obj("btn_deselect", go.transform, new Vector3(0, -7, 0));
        deselect.AddComponent<BoxCollider2D>();
        inv.btn_deselect_item = deselect.AddComponent<btn_inv_deselect_item>();
        inv.btn_deselect_item.sprend_item = obj("item", deselect.transform, Vector3.zero).AddComponent<SpriteRenderer>();
        inv.nextbtn = page_button(go.transform, "btn_next", new Vector3(4, -7, 0), true);
        inv.prevbtn = page_button(go.transform, "btn_prev", new Vector3(-4, -7, 0), false);
        return inv;
    }

    static btn_inv_change_page page_button(Transform parent, string name, Vector3 position, bool next)
    {
        GameObject b = obj(name, parent, position);
        b.AddComponent<SpriteRenderer>().sprite = sprite(name, 64, 64);
        b.AddComponent<BoxCollider2D>();
        btn_inv_change_page page = b.AddComponent<btn_inv_change_page>();
        page.next_page = next;
        return page;
    }

    // an inventory slot: the item's picture, its quantity, its examine button and the separator
    static GameObject item_slot()
    {
        GameObject slot = Host.Prefab("item_inventory");
        slot.AddComponent<SpriteRenderer>().sprite = sprite("slot", 128, 128);
        // The slot's collider covers 2.5×1.7 units.
        slot.AddComponent<BoxCollider2D>().size = new Vector2(2.5f, 1.7f);
        item_inventory_bh bh = slot.AddComponent<item_inventory_bh>();
        bh.sp_render_item = obj("item", slot.transform, Vector3.zero).AddComponent<SpriteRenderer>();
        bh.quantity_text = text("quantity", slot.transform, new Vector3(1, -0.5f, 0));
        bh.separator = obj("separator", slot.transform, new Vector3(-1.3f, 0, 0));
        // At z -0.01 the examine button sits just in front of the slot, inside the slot's collider
        // area.
        bh.btn_exam = obj("btn_exam", slot.transform, new Vector3(1, 0.5f, -0.01f));
        bh.btn_exam.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        bh.btn_exam.AddComponent<btn_examine_item_bh>().parent = bh;
        return slot;
    }

    static floating_text floating(Transform parent, string name)
    {
        Text t = text(name, parent, Vector3.zero);
        ((RectTransform)t.transform).sizeDelta = new Vector2(800, 200);
        t.transform.localScale = new Vector3(0.01f, 0.01f, 1);
        return t.gameObject.AddComponent<floating_text>();
    }

    // a hotspot: the object's script on a sprite with its collider, its walk, look and depth points and
    // its hotspot marker
    public static T hotspot<T>(string name, Vector3 position, Vector2 size) where T : Interactable_object
    {
        GameObject go = obj(name, null, position);
        // At 100 pixels per unit the sprite matches the collider: a size of (2, 3) gives 200×300
        // pixels.
        go.AddComponent<SpriteRenderer>().sprite = sprite(name, (int)(size.x * 100), (int)(size.y * 100));
        go.AddComponent<BoxCollider2D>().size = size;
        GameObject marker = obj("hotspot", go.transform, Vector3.zero);
        marker.AddComponent<SpriteRenderer>().sprite = sprite("hotspot_normal", 64, 64);
        T script = go.AddComponent<T>();
        script.hotspot_indicator = marker;
        // The walk point lies half the height plus 0.5 below the centre and the depth point at the
        // bottom edge: for a height of 3, at y -2 and y -1.5.
        script.walk_pointer = obj("walk_pointer", go.transform, new Vector3(0, -size.y / 2 - 0.5f, 0));
        script.center_pointer = obj("center_pointer", go.transform, Vector3.zero);
        script.depth_pointer = obj("depth_pointer", go.transform, new Vector3(0, -size.y / 2, 0));
        script.display_name = name;
        // All dialog arrays start empty; a test fills in the ones it needs.
        script.look_dialog = new string[0];
        script.cant_use_dialog = new string[0];
        script.cant_talk_dialog = new string[0];
        script.end_use_dialog = new string[0];
        script.end_use_item_dialog = new string[0];
        return script;
    }

    // a spawn point, as the doors name them (tag Respawn); its rotation is the direction the player faces
    public static GameObject spawn(string name, Vector3 position)
    {
        GameObject go = obj(name, null, position);
        go.tag = "Respawn";
        return go;
    }

    // ---- pieces ----
    public static Camera camera(Vector3 position)
    {
        GameObject go = obj("Main Camera", null, position);
        // The MainCamera tag is what Camera.main finds, and screen_point below depends on it.
        go.tag = "MainCamera";
        return go.AddComponent<Camera>();
    }

    public static GameObject obj(string name, Transform parent, Vector3 local_position)
    {
        GameObject go = new GameObject(name);
        // The position is kept relative to the parent, and the local position below is set
        // afterwards.
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = local_position;
        return go;
    }

    public static Text text(string name, Transform parent, Vector3 local_position)
    {
        // The RectTransform is given at creation so the transform can later be cast to
        // RectTransform.
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = local_position;
        return go.AddComponent<Text>();
    }

    // a blank placeholder picture of the given size in pixels
    public static Sprite sprite(string name, int width, int height)
    {
        Texture2D tex = new Texture2D(width, height) { name = name };
        // Pivot at the centre and 100 pixels per unit: a width of 300 pixels is 3 units.
        Sprite s = Sprite.Create(tex, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f), 100f);
        s.name = name;
        return s;
    }

    // a blank placeholder sound of the given length in seconds
    public static AudioClip clip(string name, float seconds)
    {
        // Samples are seconds × 44100, truncated, in one channel: 0.5 s gives 22050.
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }

    // a point of the world as the screen shows it, for a click
    public static Vector3 screen_point(Vector3 world)
    {
        return Camera.main.WorldToScreenPoint(world);
    }
}
