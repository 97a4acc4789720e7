/*
 * Drives a scene character. It walks a path from a NodeGrid each frame, picks a sprite flip and an
 * animator layer from a facing angle, and carries out the selected Interactable_object's verb once
 * the walk ends. A verb goes through select_interactable_object or verb_coin_action, then
 * walk_to/find_path, which stores a path. Update/follow_path advances along it, and when it runs
 * out calls cancel_walk and animate_object_action. That either exits a door or hands
 * buffered_action to the object. script_obj_selected and buffered_action are the state shared
 * along this chain; clean_character_actions resets both. A character tagged "Player" registers
 * itself with root in Awake and takes its spawn or save-game position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Game_Character : MonoBehaviour, Italkable, Ianimable {
    public GameObject direction_pointer;
    public camera_position camera_properties;
    public GameObject text_position;
    public Interactable_object script_obj_selected;
    /// <summary>
    /// Verb remembered until the walk finishes; "none" means nothing is pending, and
    /// complete_use_animation ignores calls while it is "none".
    /// </summary>
    string buffered_action = "none";
    /// <summary>
    /// Scene name copied from the door by save_door_details and later passed to root.change_scene.
    /// </summary>
    string buffered_destination = "none";
    public verb_menu verb_menu_instance;
    public NodeGrid PathFinder;
    float movement_speed = 8f;
    GameObject look_follow_target;
    /// <summary>
    /// cancel_walk sets this to null; follow_path does nothing while it is null.
    /// </summary>
    List<Node> path = null;
    /// <summary>
    /// Index of the node currently walked towards; walk_to starts it at 1, so node 0 of a found
    /// path is never walked to.
    /// </summary>
    int nodeIndex = 0;
    /// <summary>
    /// Facing angle in degrees, set by look_at or copy_direction and read by
    /// choose_animation_layer.
    /// </summary>
    float direction_angle = 0;
    Vector3 position_actual = new Vector3(0f, 0f, 0f);
    bool walking = false;
    /// <summary>
    /// Set once the character has been sent along a door's exit route, so the next arrival at a
    /// path end exits instead of rerouting again.
    /// </summary>
    bool can_exit_door = false;
    /// <summary>
    /// Last state passed to animate; stop_talk checks it to avoid re-triggering "stand".
    /// </summary>
    string last_animation = "none";
    public bool layered_animation = true;
    public Color text_color = Color.white;
    /// <summary>
    /// When set, reaching the end of a path resumes the running script once via
    /// root.continue_script.
    /// </summary>
    bool director_target = false;
    public Animator body;
    public SpriteRenderer sp_render;
    public Transform transform_body;
    /// <summary>
    /// Layer indices filled by set_animation_layer_names in Awake and used to weight one facing
    /// layer at a time.
    /// </summary>
    int front_layer;
    int back_layer;
    int side_layer;
    int sideBack_layer;

    public AudioClip sfx_step1;
    public AudioClip sfx_step2;
    /// <summary>
    /// When assigned, these take priority over sfx_step1/sfx_step2 in step_sound.
    /// </summary>
    [HideInInspector] public AudioClip sfx_altstep1;
    [HideInInspector] public AudioClip sfx_altstep2;

    /// <summary>
    /// Floating text currently used for speech; set_text or set_inv_text replaces it before each
    /// line.
    /// </summary>
    floating_text text_obj;
    /// <summary>
    /// Director found on the matching spawn point during Awake and started by
    /// check_starting_cutscene.
    /// </summary>
    cutscene_director start_cutscene;
    bool buffered_fade = false;
    static Dictionary<string, int> ff;

    /// <summary>
    /// Text keys that talk treats as inventory lines: shown in white, with the character returned
    /// to standing instead of playing a talk animation.
    /// </summary>
    List<string> inv_diags = new List<string>();

    public float Movement_speed {
        get { return movement_speed; }
        set { movement_speed = value; }
    }

    /// <summary>
    /// Looks up each facing layer by name; Unity's GetLayerIndex returns -1 for a layer the
    /// controller does not have.
    /// </summary>
    void set_animation_layer_names() {
        if (body == null) { return; }
        front_layer = body.GetLayerIndex("Front");
        back_layer = body.GetLayerIndex("Back");
        side_layer = body.GetLayerIndex("Side"); ;
        sideBack_layer = body.GetLayerIndex("Side_back");
    }
    /// <summary>
    /// For a non-door, any walk is dropped and the verb menu opens. For a door, the first click
    /// selects it and walks there (or exits at once if walk_to_use is off). A second click on the
    /// already selected door blocks input and exits immediately.
    /// </summary>
    public void select_interactable_object(Interactable_object _obj) {
        if (!_obj.is_door) {
            cancel_walk();
            clean_character_actions();
            script_obj_selected = _obj;
            verb_menu_instance.show(this);
        }
        else {
            if (script_obj_selected == _obj) {
                root.Input_blocked = true;
                exit_door();
                return;
            }
            // The double-arrow pointer copies the hotspot's z rotation and sprite flips, so it
            // points the way the exit faces.
            root.mouse_pointer.display_double_arrows(_obj.hotspot_indicator.transform.rotation.eulerAngles.z, _obj.hotspot_renderer.flipX, _obj.hotspot_renderer.flipY);
            script_obj_selected = _obj;
            if (script_obj_selected.walk_to_use) {
                // door_cant_skip blocks input for the whole walk, so the player cannot redirect it
                // before the door is used.
                if (script_obj_selected.door_cant_skip) {
                    root.Input_blocked = true;
                }
                walk_to(_obj.walk_position);
            }
            else {
                exit_door();
            }
        }
    }
    /// <summary>
    /// Only the door that is already selected shows double arrows; with no selection or another
    /// object selected, the single exit pointer is shown.
    /// </summary>
    public void display_exit_arrow(Interactable_object _obj) {
        if (script_obj_selected == null) {
            root.mouse_pointer.display_exit(true, null, _obj.hotspot_indicator.transform.rotation.eulerAngles.z, _obj.hotspot_renderer.flipX, _obj.hotspot_renderer.flipY);
        }
        else if (script_obj_selected == _obj) {
            root.mouse_pointer.display_double_arrows(_obj.hotspot_indicator.transform.rotation.eulerAngles.z, _obj.hotspot_renderer.flipX, _obj.hotspot_renderer.flipY);
        }
        else {
            root.mouse_pointer.display_exit(true, null, _obj.hotspot_indicator.transform.rotation.eulerAngles.z, _obj.hotspot_renderer.flipX, _obj.hotspot_renderer.flipY);
        }
    }
    /// <summary>
    /// Stores the verb, then either walks to the object or acts in place, depending on the object's
    /// walk flag for that verb. A verb other than the three listed is stored but triggers nothing
    /// here.
    /// </summary>
    public void verb_coin_action(string _action) {
        buffered_action = _action;
        switch (_action) {
            case "grab":
                check_if_walkTo_or_lookAt_object(script_obj_selected.walk_to_use);
                break;
            case "look":
                check_if_walkTo_or_lookAt_object(script_obj_selected.walk_to_look);
                break;
            case "talk":
                check_if_walkTo_or_lookAt_object(script_obj_selected.walk_to_talk);
                break;
        }
    }

    public void ai_door(Interactable_object _obj) {
        select_interactable_object(_obj);
    }

    /// <summary>
    /// Lets scripted control run a verb on an object without the verb menu or a click selection.
    /// </summary>
    public void ai_action(string _action, Interactable_object _obj) {
        script_obj_selected = _obj;
        verb_coin_action(_action);
    }

    /// <summary>
    /// Item use always follows the object's walk_to_use flag; the held item is deselected and input
    /// blocked before the walk starts.
    /// </summary>
    public void check_walk_to_use_item(Interactable_object _obj) {
        root.inventory.deselect_item();
        root.Input_blocked = true;
        script_obj_selected = _obj;
        buffered_action = "use_item";
        check_if_walkTo_or_lookAt_object(script_obj_selected.walk_to_use);
    }
    /// <summary>
    /// Same routing as check_walk_to_use_item, but input stays unblocked and the held item stays
    /// selected.
    /// </summary>
    public void check_walk_to_dont_use_item(Interactable_object _obj) {
        script_obj_selected = _obj;
        buffered_action = "cant_use_item";
        check_if_walkTo_or_lookAt_object(script_obj_selected.walk_to_use);
    }
    /// <summary>
    /// When no walk is wanted, any current path is dropped and the action runs right away from
    /// where the character stands.
    /// </summary>
    public void check_if_walkTo_or_lookAt_object(bool _b) {
        if (_b) {
            walk_to(script_obj_selected.walk_position);
        }
        else {
            cancel_walk();
            finish_object_action();
        }
    }
    /// <summary>
    /// "grab" completes through complete_use_action. Any other pending action, such as "use_item",
    /// completes through complete_use_item_action.
    /// </summary>
    public void complete_use_animation() {
        if (script_obj_selected == null) {
            return;
        }
        if (buffered_action == "none") {
            return;
        }
        if (buffered_action == "grab") {
            script_obj_selected.complete_use_action();
        }
        else {
            script_obj_selected.complete_use_item_action();
        }
    }
    /// <summary>
    /// Unlike complete_use_animation there is no "none" check, so anything but "grab", including
    /// "none", ends through end_use_item_action.
    /// </summary>
    public void end_use_animation() {
        if (script_obj_selected == null) {
            return;
        }
        if (buffered_action == "grab") {
            script_obj_selected.end_use_action();
        }
        else {
            script_obj_selected.end_use_item_action();
        }
    }
    /// <summary>
    /// Runs when a path ends. A door with an exit route first swaps PathFinder to the route's grid
    /// and walks to its end with can_exit_door set, so the following arrival calls exit_door. A
    /// door without a route exits at once, and any other object finishes its action.
    /// </summary>
    public void animate_object_action() {
        if (script_obj_selected == null) {
            return;
        }
        if (script_obj_selected.is_door) {
            if (can_exit_door) {
                exit_door();
            }
            else {
                if (script_obj_selected.exit_route != null && script_obj_selected.exit_route_position != null) {
                    root.Input_blocked = true;
                    PathFinder = script_obj_selected.exit_route;
                    walk_to(script_obj_selected.exit_route_position.transform.position);
                    can_exit_door = true;
                }
                else {
                    exit_door();
                }
            }
        }
        else {
            finish_object_action();
        }
    }
    /// <summary>
    /// Copied before use_door and any exit director run, so change_scene still has the destination
    /// after the selection is cleared.
    /// </summary>
    void save_door_details() {
        buffered_destination = script_obj_selected.door_destination;
        root.player_spawn = script_obj_selected.door_start_step_name;
        buffered_fade = script_obj_selected.door_fade;
    }
    /// <summary>
    /// Order: face the door, save destination, spawn name and fade, then use the door. If the door
    /// has an exit director, it continues from its current step and change_scene is left to it;
    /// otherwise the selection is cleared and the scene changes now.
    /// </summary>
    public void exit_door() {
        if (script_obj_selected != null) {
            root.Input_blocked = true;
            look_at(script_obj_selected.look_position);
            save_door_details();
            script_obj_selected.use_door();
            if (script_obj_selected.exit_director != null) {
                script_obj_selected.exit_director.check_script(script_obj_selected.exit_director.step_indx);
            }
            else {
                clean_character_actions();
                change_scene();
            }
        }
    }
    public void change_scene() {
        root.change_scene(buffered_destination, true, buffered_fade);
    }
    /// <summary>
    /// Faces the object's look position, then lets the object pick its response from the buffered
    /// verb with this character as user.
    /// </summary>
    public void finish_object_action() {
        if (script_obj_selected != null) {
            look_at(script_obj_selected.look_position);
            script_obj_selected.choose_action(buffered_action, this);
        }
    }
    public void clean_character_actions() {
        script_obj_selected = null;
        buffered_action = "none";
    }
    public void hide_verb_coin() {
        verb_menu_instance.hide();
    }
    /// <summary>
    /// Player and non-player speech come from different text_manager pools, coloured with this
    /// character's text_color.
    /// </summary>
    void set_text() {
        text_obj = root.text_manager.get_text(is_player);
        text_obj.Color = text_color;
        text_obj.set_target(text_position);
    }
    void set_inv_text() {
        text_obj = root.text_manager.get_text(false);
        text_obj.Color = Color.white;
        text_obj.set_target(text_position);
    }
    /// <summary>
    /// Returns to standing only if not already standing, and only when no interactable is buffered
    /// on root or the text manager is still talking.
    /// </summary>
    public void stop_talk() {
        if (last_animation != "stand") {
            if (root.buffered_interactable == null || root.text_manager.talking) {
                animate("stand");
            }
        }
    }
    /// <summary>
    /// Inventory lines skip the talk animation and use white text; any other line plays _talk_anim
    /// first and uses the character's own colour.
    /// </summary>
    public void talk(string _text, string _talk_anim) {
        if (Inv_diags.Contains(_text)) {
            stop_talk();
            set_inv_text();
            text_obj.Text = _text;
        }
        else {
            animate(_talk_anim);
            set_text();
            text_obj.Text = _text;
        }

    }
    public void step_sound_one() {
        step_sound(true);
    }
    public void step_sound_two() {
        step_sound(false);
    }
    /// <summary>
    /// Each foot picks the alt clip first, then the character's own clip, then the shared default
    /// from root.Obj_repo.
    /// </summary>
    public void step_sound(bool _left_foot) {
        if (_left_foot) {
            if (sfx_altstep1 != null) {
                music_manager.play_sound(sfx_altstep1, transform.position);
            }
            else if (sfx_step1 != null) {
                music_manager.play_sound(sfx_step1, transform.position);
            }
            else {
                music_manager.play_sound(root.Obj_repo.normal_step_1, transform.position);
            }
        }
        else {
            if (sfx_altstep2 != null) {
                music_manager.play_sound(sfx_altstep2, transform.position);
            }
            else if (sfx_step2 != null) {
                music_manager.play_sound(sfx_step2, transform.position);
            }
            else {
                music_manager.play_sound(root.Obj_repo.normal_step_2, transform.position);
            }
        }
    }
    /// <summary>
    /// Freezes the body on its current frame by disabling the Animator; play_animator re-enables it
    /// and jumps straight to a named state.
    /// </summary>
    public void stop_animator() {
        body.enabled = false;
    }
    public void play_animator(string _name) {
        body.enabled = true;
        body.Play(_name);
    }
    /// <summary>
    /// "walk" copies the walking flag into the "walking" bool, so cancel_walk (walking false) stops
    /// the walk cycle through this same case. "talk" picks talk_indx 1 or 2, because integer
    /// Random.Range excludes its upper bound. The note variants set a fixed index and fire the
    /// "talk" trigger; any other name fires a trigger of the same name.
    /// </summary>
    public void animate(string _state = "stand") {
        if (body == null) {
            print("no animator found");
            return;
        }

        last_animation = _state;

        switch (_state) {
            case "walk":
                body.SetBool("walking", walking);
                break;
            case "grab":
                trigger_animation(_state);
                break;
            case "end_grab":
                trigger_animation(_state);
                break;
            case "talk":
                set_animation_integer("talk_indx", UnityEngine.Random.Range(1, 3));
                trigger_animation(_state);
                break;
            case "talk_notes":
                set_animation_integer("talk_indx", constNames.TALK_TALK_NOTES);
                trigger_animation("talk");
                break;
            case "talk_notes_read":
                set_animation_integer("talk_indx", constNames.TALK_READ_NOTES);
                trigger_animation("talk");
                break;
            case "talk_notes_check":
                set_animation_integer("talk_indx", constNames.TALK_CHECK_NOTES);
                trigger_animation("talk");
                break;
            case "stand":
                trigger_animation(_state);
                break;
            default:
                trigger_animation(_state);
                break;
        }
    }

    void set_animation_integer(string _name, int _value) {
        body.SetInteger(_name, _value);
    }

    /// <summary>
    /// Writes the bool only when it differs from the Animator's current value.
    /// </summary>
    void set_animation_state(string _name, bool _value) {
        if (_value != body.GetBool(_name)) {
            body.SetBool(_name, _value);
        }
    }

    public void emote(int _e) {
        body.SetInteger("emote_indx", _e);
        trigger_animation("emote");
    }

    void trigger_animation(string _name) {
        body.SetTrigger(_name);
    }

    /// <summary>
    /// Rounds the angle to one of eight 45° sectors. Angles below 180 flip the body left; the rest
    /// flip it right and mirror the index with 8 - index. For example, 90° gives 2 (side, left) and
    /// 270° gives round(6) = 6, mirrored to 2 (side, right). 350° gives 8, mirrored to 0 (back),
    /// and 180° gives 4 (front). For angles from 0 to 360 the index ends in 0–4. With
    /// layered_animation off, only the flip is applied.
    /// </summary>
    void choose_animation_layer() {
        if (body == null) {
            print("body missing");
            return;
        }
        int direction_index = Mathf.RoundToInt(direction_angle/45);
        if (direction_angle < 180) {
            set_body_left();
        }
        else {
            set_body_right();
            direction_index = (direction_index - 8) * -1;
        }

        if (layered_animation) {
            // All four facing layers are zeroed first, so at most one has weight 1 afterwards.
            body.SetLayerWeight(front_layer, 0);
            body.SetLayerWeight(back_layer, 0);
            body.SetLayerWeight(side_layer, 0);
            body.SetLayerWeight(sideBack_layer, 0);
            if (direction_index == 0) {
                body.SetLayerWeight(back_layer, 1);
            }
            if (direction_index == 1) {
                body.SetLayerWeight(sideBack_layer, 1);
            }
            if (direction_index == 2) {
                body.SetLayerWeight(side_layer, 1);
            }
            if (direction_index == 3) {
                body.SetLayerWeight(side_layer, 1);
            }
            if (direction_index == 4) {
                body.SetLayerWeight(front_layer, 1);
            }
        }

    }

    public void hide_body() {
        if (sp_render != null) {
            calculation.change_alpha(0, sp_render);
        }
    }
    public void show_body() {
        if (sp_render != null) {
            calculation.change_alpha(1, sp_render);
        }
    }
    /// <summary>
    /// Flips the dedicated body transform when assigned, otherwise the Animator's own transform.
    /// </summary>
    void set_body_left() {
        if (transform_body) {
            transform_body.localScale = new Vector3(-1, 1, 1);
        }
        else {
            body.transform.localScale = new Vector3(-1, 1, 1);
        }
    }
    void set_body_right() {
        if (transform_body) {
            transform_body.localScale = new Vector3(1, 1, 1);
        }
        else {
            body.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    public void look_left() {
        set_body_left();
    }
    public void look_right() {
        set_body_right();
    }

    public void look_at(GameObject _obj) {
        look_at(_obj.transform.position);
    }
    /// <summary>
    /// Updates the optional direction pointer as well as the animation layer from the new angle.
    /// </summary>
    public void look_at(Vector3 _posi) {
        direction_angle = calculation.calc_angle_between_2_points(transform.position, _posi);
        if (direction_pointer != null) {
            direction_pointer.transform.rotation = Quaternion.Euler(0, 0, direction_angle);
        }
        choose_animation_layer();
    }
    /// <summary>
    /// Takes the facing from another object's z rotation, as spawn points do in
    /// search_spawn_position.
    /// </summary>
    public void copy_direction(GameObject _obj) {
        direction_angle = _obj.transform.rotation.eulerAngles.z;

        if (direction_pointer != null) {
            direction_pointer.transform.rotation = _obj.transform.rotation;
        }
        choose_animation_layer();
    }
    public void walk_to(GameObject _position, bool _clean_actions = false) {
        walk_to(_position.transform.position, _clean_actions);
    }
    /// <summary>
    /// Paths from the current position and starts at node 1.
    /// </summary>
    public void walk_to(Vector3 _position, bool _clean_actions = false) {
        find_path(transform.position, _position, 1, _clean_actions);
    }
    public void walk_to(Vector3 _start, Vector3 _end, int _nodeindex, bool _clean_actions = false) {
        find_path(_start, _end, _nodeindex, _clean_actions);
    }
    /// <summary>
    /// With no PathFinder assigned nothing changes, and any previous path keeps being followed. The
    /// found path is also written to the grid's _debug_path.
    /// </summary>
    public void find_path(Vector3 _start, Vector3 _end, int _nodeindex, bool _clean_actions = false) {
        if (_clean_actions) {
            clean_character_actions();
        }
        if (PathFinder != null) {
            path = PathFinder.find_path(_start, _end);
            PathFinder._debug_path = path;
            nodeIndex = _nodeindex;
        }
    }
    /// <summary>
    /// Plays the walk cycle without a path; follow_path only clears it via cancel_walk when a path
    /// is present.
    /// </summary>
    public void force_walking() {
        walking = true;
        animate("walk");
    }
    /// <summary>
    /// Called every frame. The position takes the target node's z, so MoveTowards moves only in x
    /// and y. The step is speed × localScale.y × deltaTime, so a smaller character walks slower: 8
    /// × 0.5 × 0.02 gives 0.08 units per frame. MoveTowards lands exactly on the node once it is
    /// within a step, which lets the zero-range check pass and advance nodeIndex.
    /// </summary>
    public void follow_path() {
        if (path != null) {
            if (path.Count > nodeIndex) {
                if (!walking) {
                    walking = true;
                    animate("walk");
                }
                position_actual = transform.position;
                position_actual.z = path[nodeIndex].Position.z;
                position_actual = Vector3.MoveTowards(position_actual, path[nodeIndex].Position,
                    movement_speed * transform.localScale.y * Time.deltaTime);
                if (calculation.check_position2D_with_range(position_actual, path[nodeIndex].Position, 0f)) {
                    nodeIndex++;
                }
                // Faces the new position before moving there, so the facing layer tracks the
                // direction of travel.
                look_at(position_actual);
                transform.position = position_actual;
            }
            else {
                // cancel_walk must run before animate_object_action, because that call may start a
                // new exit-route path that clearing afterwards would wipe. An empty path from
                // find_path ends here on the first frame.
                cancel_walk();
                animate_object_action();
                check_director_target();
            }
        }
    }
    public void set_look_follow_target(GameObject _tar) {
        look_follow_target = _tar;
    }
    /// <summary>
    /// Keeps facing the follow target only while standing still, so walking facing is not
    /// overridden.
    /// </summary>
    void check_look_follow_target() {
        if (look_follow_target == null || walking) {
            return;
        }
        look_at(look_follow_target);
    }
    void check_director_target() {
        if (director_target) {
            director_target = false;
            root.continue_script();
        }
    }
    /// <summary>
    /// Clears the selection so that reaching the path end only resumes the script;
    /// animate_object_action returns early with nothing selected.
    /// </summary>
    public void set_as_director_target() {
        clean_character_actions();
        director_target = true;
    }
    public void cancel_walk() {
        path = null;
        walking = false;
        animate("walk");
    }
    /// <summary>
    /// Layer indices must be read before set_as_player, because placing at a spawn calls
    /// copy_direction, which weights layers. The save-game position is applied after the spawn, so
    /// it overrides it.
    /// </summary>
    void Awake() {
        set_animation_layer_names();
        set_as_player();
        check_position_loadgame();
        check_body_event_handler();
    }
    /// <summary>
    /// Adds an Animator_body_events on the Animator's object and points it back here when none
    /// exists. An existing component is left as it is.
    /// </summary>
    void check_body_event_handler() {
        if(body != null) {
            Animator_body_events anim_eve = body.gameObject.GetComponent<Animator_body_events>();
            if(anim_eve == null) {
                anim_eve = body.gameObject.AddComponent<Animator_body_events>();
                anim_eve._script = this;
            }
        }
    }
    /// <summary>
    /// Applies the saved x and y once after a load, then clears root's flag so later scene loads
    /// use spawn points.
    /// </summary>
    void check_position_loadgame() {
        if (is_player && root.set_player_position_load) {
            transform.position = new Vector2(saveload_bh.get_currentGame().char_position_x,
                                             saveload_bh.get_currentGame().char_position_y);
            root.set_player_position_load = false;
        }
    }
    /// <summary>
    /// Starts the spawn point's director from its current step, then shows any buffered start
    /// dialog once and clears it.
    /// </summary>
    public void check_starting_cutscene() {
        if (start_cutscene != null) {
            start_cutscene.check_script(start_cutscene.step_indx);
        }
        if (root.buffered_start_dialog != null && root.buffered_start_dialog.Length > 0) {
            root.create_player_monologe(root.buffered_start_dialog, null);
            root.buffered_start_dialog = null;
        }
    }
    /// <summary>
    /// Uses the first "Respawn"-tagged object whose name equals root.player_spawn. It takes that
    /// object's position and facing and remembers its cutscene_director; "none" skips the search.
    /// </summary>
    void search_spawn_position() {
        if (root.player_spawn != "none" && is_player) {
            GameObject[] spawns = GameObject.FindGameObjectsWithTag("Respawn");
            foreach (GameObject spawn in spawns) {
                if (spawn.name == root.player_spawn) {
                    transform.position = (spawn.transform.position);
                    copy_direction(spawn);
                    start_cutscene = spawn.GetComponent<cutscene_director>();
                    return;
                }
            }
        }
    }
    /// <summary>
    /// Only the "Player"-tagged character registers as root.player_script, takes the player text
    /// colour and triggers an auto-save attempt.
    /// </summary>
    void set_as_player() {
        if (is_player) {
            root.player_script = this;
            text_color = root.player_text_color;
            search_spawn_position();
            root.try_auto_save();
        }
    }
    bool is_player {
        get {
            if (tag == "Player") {
                return true;
            }
            return false;
        }
    }
    public List<string> Inv_diags {
        get { return inv_diags; }
        set { inv_diags = value; }
    }
    /// <summary>
    /// Looks up the menu by the "verb_menu" tag only when none is assigned.
    /// </summary>
    public void find_verb_menu() {
        if (verb_menu_instance == null) {
            verb_menu_instance = GameObject.FindGameObjectWithTag("verb_menu").GetComponent<verb_menu>();
            print(verb_menu_instance);
        }
    }
    /// <summary>
    /// Path movement runs before the look target, so a character that stops walking this frame can
    /// already turn to its target.
    /// </summary>
    void Update() {
        follow_path();
        check_look_follow_target();
    }

    /// <summary>
    /// Only x and y are saved, matching check_position_loadgame, which restores a Vector2.
    /// </summary>
    public void update_save_position() {
        saveload_bh.get_currentGame().char_position_x = transform.position.x;
        saveload_bh.get_currentGame().char_position_y = transform.position.y;
    }
}
