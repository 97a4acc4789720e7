/*
 * Checks walking and hotspot verbs: each test starts a session, enters the first room and builds
 * its own room through Session.Go_to_room, whose callback adds objects before the test acts. Floor
 * taps are checked for position, facing, scale, sorting and the following camera; other tests
 * cover resizer triggers, paths around holes, look, grab and talk lines, doors between two rooms
 * and fading hotspot markers. The static helpers reach the player through root.player_script on
 * every call, so they follow the new player after a door changes the scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WalkTests
{
    static Game_Character Cid { get { return root.player_script; } }
    static Vector3 At { get { return Cid.transform.position; } }
    /// <summary>
    /// Walking reads the walking flag on the body's Animator; Weight looks a layer up by name and
    /// returns its weight, which tells side facing from back facing.
    /// </summary>
    static bool Walking { get { return Cid.body.GetBool("walking"); } }
    static float Weight(string layer) { return Cid.body.GetLayerWeight(Cid.body.GetLayerIndex(layer)); }
    /// <summary>
    /// Compares only x and y, since the points become Vector2, within 0.3 units unless told
    /// otherwise, and names both points on failure.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float range = 0.3f)
    {
        Assert.True(Vector2.Distance(expected, actual) <= range, "expected " + expected + " got " + actual);
    }
    static void Walk_to(Vector3 point) { Session.Tap(point); Assert.True(Walking); Arrive(); }
    static void Arrive() { Assert.True(Host.RunUntil(() => !Walking, 10)); }
    static void Say(string id, string text) { Localization_dictionary.localizedText[id] = new LocalizedString("cid", new[] { text, "", "", "", "", "" }); }
    /// <summary>
    /// A 2 by 2 hotspot at (x, 1); set runs right after creation, so when called inside a room
    /// callback it configures the hotspot before the room starts.
    /// </summary>
    static Interactable_object Hotspot(string name, float x, Action<Interactable_object> set = null)
    {
        Interactable_object o = Scenes.hotspot<Interactable_object>(name, new Vector3(x, 1, 0), new Vector2(2, 2));
        if (set != null) set(o);
        return o;
    }

    [Fact]
    public void a_tap_on_the_floor_walks_the_player_there_facing_its_way_sized_sorted_and_followed_by_the_camera()
    {
        Session.Start();
        Session.To_first_room();
        Scenes.Room room = Session.Go_to_room("test_room", r =>
        {
            GameObject.FindWithTag("camera_top_left_bound").transform.position = new Vector3(-12, 10, 0);
            GameObject.FindWithTag("camera_bot_right_bound").transform.position = new Vector3(12, -10, 0);
            foreach (float y in new[] { 0f, -5f })
            {
                // Resizers at y 0 with scale 0.5 and at y -5 with scale 1; the checks below expect
                // the player's scale to run linearly between them as 0.5 + 0.5 × (−y / 5), so at y
                // -3 it is 0.8.
                GameObject resizer = Scenes.obj("resizer", null, new Vector3(0, y, 0));
                resizer.tag = "player_resizer";
                resizer.transform.localScale = Vector3.one * (y == 0 ? 0.5f : 1f);
            }
            r.player.gameObject.AddComponent<Obj_sizeCalculator>();
            r.player.body.gameObject.AddComponent<Character_depth>();
            GameObject zone = Scenes.obj("camera_zone", null, new Vector3(-8.5f, -2.5f, 0));
            // Layer 2 is Unity's built-in Ignore Raycast layer; the zone's 7 by 10 box centred at
            // (-8.5, -2.5) covers x -12 to -5.
            zone.layer = 2;
            Trigger_new_camera trigger = zone.AddComponent<Trigger_new_camera>();
            trigger.col = zone.AddComponent<BoxCollider2D>();
            ((BoxCollider2D)trigger.col).size = new Vector2(7, 10);
            trigger.new_cam = Scenes.obj("zone_camera", null, new Vector3(-4, -1, 0)).AddComponent<camera_position>();
            trigger.new_cam.new_zoom = 4;
        });
        Camera cam = room.camera;

        // to the right: steps sound through the body's animation events; the camera stops at the room's bound
        Session.Tap(new Vector3(7, -3, 0));
        Host.Frames(5);
        Assert.True(Walking);
        // SendMessage calls the step handlers the way the walk animation's events would; each is
        // expected to play its normal step clip on an effect source.
        Cid.body.gameObject.SendMessage("step_sound_one");
        Cid.body.gameObject.SendMessage("step_sound_two");
        Assert.Equal(new[] { root.Obj_repo.normal_step_1, root.Obj_repo.normal_step_2 },
                     GameObject.FindGameObjectsWithTag("fx_sound").Select(s => s.GetComponent<AudioSource>().clip));
        Arrive();
        Near(new Vector3(7, -3), At);
        // Facing right keeps the body's x scale at 1 with the Side layer fully on; at y -3 the
        // sorting order is 3000, so rows lower on screen draw in front.
        Assert.Equal(1, Cid.transform_body.localScale.x);
        Assert.Equal(1, Weight("Side"));
        Assert.Equal(0.5f + 0.5f * -At.y / 5, Cid.transform.localScale.y, 3);
        Assert.Equal(Mathf.RoundToInt(-At.y * 1000), Cid.sp_render.sortingOrder);
        // Orthographic size 5.4 is half the view height, so half the width is 5.4 × aspect; at
        // 16:9 the camera stops at x 12 − 9.6 = 2.4 while keeping the player's y.
        Assert.True(Host.RunUntil(() => Vector2.Distance(cam.transform.position, new Vector2(12 - 5.4f * cam.aspect, At.y)) < 0.01f, 10));

        // to the left, into the zone where the camera takes the zone's camera position and zoom
        Walk_to(new Vector3(-6, -1, 0));
        Near(new Vector3(-6, -1), At);
        Assert.Equal(-1, Cid.transform_body.localScale.x);
        Assert.Equal(1, Weight("Side"));
        Assert.Equal(0.5f + 0.5f * -At.y / 5, Cid.transform.localScale.y, 3);
        Assert.Equal(Mathf.RoundToInt(-At.y * 1000), Cid.sp_render.sortingOrder);
        Assert.True(Host.RunUntil(() => Vector2.Distance(cam.transform.position, new Vector2(-4, -1)) < 0.01f && Mathf.Abs(cam.orthographicSize - 4) < 0.01f, 10));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void the_resizer_trigger_turns_on_the_resizers_of_the_side_the_player_is_on_from_the_start()
    {
        Session.Start();
        Session.To_first_room();
        GameObject mode1 = null, mode2 = null;
        Session.Go_to_room("test_room", r =>
        {
            r.player.gameObject.AddComponent<Obj_sizeCalculator>();
            change_lvl_resizer_trigger trigger = Scenes.obj("resizer_trigger", null, Vector3.zero).AddComponent<change_lvl_resizer_trigger>();
            trigger.resizers_mode1 = new[] { mode1 = Scenes.obj("resizer_mode1", null, new Vector3(-8, -2, 0)) };
            trigger.resizers_mode2 = new[] { mode2 = Scenes.obj("resizer_mode2", null, new Vector3(8, -2, 0)) };
        }, new Vector3(-4, -2, 0));

        // The player starts at (-4, -2), left of the trigger at x 0, so mode1's resizers are on
        // before any walk; each crossing swaps which side is active.
        Assert.True(mode1.activeSelf);
        Assert.False(mode2.activeSelf);
        Walk_to(new Vector3(4, -2, 0));
        Assert.True(mode2.activeSelf);
        Assert.False(mode1.activeSelf);
        Walk_to(new Vector3(-4, -2, 0));
        Assert.True(mode1.activeSelf);
        Assert.False(mode2.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void the_path_goes_around_a_hole_and_a_tap_where_no_path_leads_leaves_the_player_where_it_stands()
    {
        Session.Start();
        Session.To_first_room();
        List<HoleNodeGrid> holes = new List<HoleNodeGrid>();
        Scenes.Room room = Session.Go_to_room("test_room", r =>
        {
            foreach (Vector4 box in new[] { new Vector4(0, -2.5f, 2, 3), new Vector4(8, -2.5f, 1, 7) })   // a block; a wall across the floor
            {
                // Each box is centre (x, y) and size (z, w): the block spans x -1 to 1 and y -4 to
                // -1, across the straight line from the start at (-4, -2.5) to the tap at (4,
                // -2.5); the wall spans x 7.5 to 8.5.
                HoleNodeGrid hole = Scenes.obj("hole", null, new Vector3(box.x, box.y, 0)).AddComponent<HoleNodeGrid>();
                hole.area = hole.gameObject.AddComponent<BoxCollider2D>();
                ((BoxCollider2D)hole.area).size = new Vector2(box.z, box.w);
                hole.pathfinder = r.floor;
                holes.Add(hole);
            }
        }, new Vector3(-4, -2.5f, 0));

        Session.Tap(new Vector3(4, -2.5f, 0));
        List<Vector3> steps = new List<Vector3>();
        Assert.True(Host.RunUntil(() => { steps.Add(At); return !Walking; }, 10));
        Near(new Vector3(4, -2.5f), At);
        Assert.DoesNotContain(steps, p => holes[0].area.OverlapPoint(p));

        Vector3 beyond_the_wall = new Vector3(11, -2.5f, 0), stood = At;
        // No path leads past the wall, so the tap there is expected to leave the player standing
        // still and not walking.
        Assert.Empty(room.floor.find_path(stood, beyond_the_wall));
        Session.Tap(beyond_the_wall);
        Host.Run(1);
        Assert.Equal(stood, At);
        Assert.False(Walking);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void look_at_a_hotspot_says_its_lines_in_order_and_gives_input_back()
    {
        Session.Start();
        Session.To_first_room();
        Interactable_object chest = null, window = null;
        Session.Go_to_room("test_room", r =>
        {
            // The chest is looked at from where the player stands; the window, with walk_to_look
            // and no look_dialog, makes the player walk there and say 'Nothing special.'
            chest = Hotspot("chest", 5, o => o.look_dialog = new[] { "cant_grab", "cant_look" });
            window = Hotspot("window", -5, o => o.walk_to_look = true);
        });
        Vector3 stood = At;
        Session.Verb(chest, "look");
        Assert.Equal(new[] { "I can't pick that up.", "Nothing special." }, Session.Lines());
        Assert.Equal(stood, At);
        Session.Verb(window, "look"); Arrive();
        Assert.Equal(new[] { "Nothing special." }, Session.Lines());
        Near(window.walk_position, At);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void grab_walks_there_and_on_the_host_s_animation_events_takes_the_item_stores_the_event_and_removes_the_object()
    {
        Session.Start();
        Session.To_first_room();
        Say("test_soap_end", "Clean at last.");
        Say("test_cane_end", "A fine cane.");
        Sprite stump = Scenes.sprite("cane_stand_empty", 100, 100);
        Interactable_object soap = null, cane = null;
        Session.Go_to_room("test_room", r =>
        {
            soap = Hotspot("soap", 5, o => { o.can_be_use = true; o.grab_id = "soap"; o.end_use_dialog = new[] { "test_soap_end" }; });
            cane = Hotspot("cane", -5, o => { o.can_be_use = true; o.grab_id = "cane"; o.end_use_dialog = new[] { "test_cane_end" }; o.sp_replace_grab = stump; });
        });
        foreach (Interactable_object item in new[] { soap, cane })
        {
            Session.Verb(item, "grab");
            // The grab animation flag is expected only after the walk, at the item's walk
            // position, with input blocked.
            Assert.True(Host.RunUntil(() => Cid.body.GetBool("grab"), 10));
            Near(item.walk_position, At);
            Assert.True(root.Input_blocked);
            // The trigger is reset so that, on the next item, RunUntil waits for a fresh grab
            // instead of finding this one still set.
            Cid.body.ResetTrigger("grab");
            // Sent as the grab animation's event would send it; it is expected to add the item,
            // store the event named by grab_id and show a sprite named spr_items_ plus that id.
            Cid.body.gameObject.SendMessage("complete_use_animation");
            Assert.Equal(1, root.get_item(item.grab_id).quantity);
            Assert.True(root.get_event(item.grab_id));
            Assert.Contains(GameObject.FindObjectsOfType<show_item_bh>(), s => s.sp_render.sprite.name == "spr_items_" + item.grab_id);
            Assert.True(Cid.body.GetBool("end_grab"));
            Cid.body.ResetTrigger("end_grab");
            Cid.body.gameObject.SendMessage("end_use_animation");
            Assert.Equal(new[] { item == soap ? "Clean at last." : "A fine cane." }, Session.Lines());
        }
        // The soap, with no replacement sprite, is expected to be switched off, while the cane
        // stays with its sprite swapped for the empty stand.
        Assert.False(soap.gameObject.activeSelf);
        Assert.True(cane.gameObject.activeSelf);
        Assert.Same(stump, cane.sp_render.sprite);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void grabbing_what_cant_be_used_says_cant_grab_then_the_generic_no_lines_in_turn()
    {
        Session.Start();
        Session.To_first_room();
        Say("test_anvil_no", "Too heavy.");
        Interactable_object rock = null, lever = null, anvil = null;
        Session.Go_to_room("test_room", r =>
        {
            rock = Hotspot("rock", 5);
            lever = Hotspot("lever", -5, o => o.text_command_display_use = "push");
            anvil = Hotspot("anvil", 0, o => o.cant_use_dialog = new[] { "test_anvil_no" });
        });
        // Grabs the object the given number of times, waiting for each walk, and joins all the
        // lines said.
        Func<Interactable_object, int, string[]> grab = (o, times) =>
            Enumerable.Range(0, times).SelectMany(i => { Session.Verb(o, "grab"); Arrive(); return Session.Lines(); }).ToArray();
        // The rock opens with 'I can't pick that up.', then three generic refusals in turn,
        // wrapping back on the fifth; the lever, shown with 'push', opens with 'No.'; the anvil's
        // own cant_use_dialog repeats each time.
        Assert.Equal(new[] { "I can't pick that up.", "That won't work.", "I don't think so.", "Nope.", "I can't pick that up." }, grab(rock, 5));
        Assert.Equal(new[] { "No.", "That won't work.", "I don't think so.", "Nope.", "No." }, grab(lever, 5));
        Assert.Equal(new[] { "Too heavy.", "Too heavy." }, grab(anvil, 2));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void talk_to_an_object_that_cant_talk_walks_there_and_says_its_lines_or_cant_talk()
    {
        Session.Start();
        Session.To_first_room();
        Say("test_statue_talk", "Statues don't talk.");
        Interactable_object statue = null, rock = null;
        Session.Go_to_room("test_room", r =>
        {
            statue = Hotspot("statue", 5, o => { o.can_talk = false; o.cant_talk_dialog = new[] { "test_statue_talk" }; });
            rock = Hotspot("rock", -5, o => o.can_talk = false);
        });
        Session.Verb(statue, "talk"); Arrive();
        Assert.Equal(new[] { "Statues don't talk." }, Session.Lines());
        Near(statue.walk_position, At);
        Session.Verb(rock, "talk"); Arrive();
        Assert.Equal(new[] { "It won't answer." }, Session.Lines());
        Near(rock.walk_position, At);
        // a tap beside the buttons after an earlier verb closes the menu and nothing is done
        Vector3 stood = At;
        Session.Tap(statue);
        verb_menu menu = Cid.verb_menu_instance;
        // The menu is read right after the tap opens it; the second tap lands 1.5 up and left of
        // its centre.
        Host.Run(0.3f);
        Session.Tap(menu.transform.position + new Vector3(-1.5f, 1.5f, 0));
        Assert.False(menu.gameObject.activeSelf);
        Host.Run(2f);
        Assert.Equal(stood, At);
        Assert.Empty(Session.Lines());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void a_door_takes_the_player_by_its_exit_route_to_the_next_room_at_the_named_spawn_and_a_second_tap_exits_at_once()
    {
        Session.Start();
        Session.To_first_room();
        Interactable_object door_b = null;
        // Room b's builder is registered before the trip so the door can load it; its spawn from_a
        // is turned 90 degrees about z and is expected to leave the player facing left on the Side
        // layer.
        Scenes.builders["door_room_b"] = () => Scenes.room("door_room_b", null, null, r =>
        {
            Scenes.spawn("from_a", new Vector3(-6, -2, 0)).transform.rotation = Quaternion.Euler(0, 0, 90);
            door_b = Hotspot("door_b", -8, o => { o.is_door = true; o.door_destination = "door_room_a"; o.door_start_step_name = "from_b"; });
        });
        Interactable_object door_a = null;
        Session.Go_to_room("door_room_a", r =>
        {
            Scenes.spawn("from_b", new Vector3(-3, -3, 0));
            door_a = Hotspot("door_a", 7, o => { o.is_door = true; o.door_destination = "door_room_b"; o.door_start_step_name = "from_a"; });
            // The exit route is a 2 by 4 polygon from x 6 to 8 and y -1 to 3, its nodes baked
            // here; the exit point (7, 2.5) lies inside it, and the player must stand there when
            // the fader shows.
            GameObject route = Scenes.obj("exit_route", null, Vector3.zero);
            PolygonCollider2D shape = route.AddComponent<PolygonCollider2D>();
            shape.points = new[] { new Vector2(6, -1), new Vector2(8, -1), new Vector2(8, 3), new Vector2(6, 3) };
            door_a.exit_route = route.AddComponent<NodeGrid>();
            door_a.exit_route.grid_collider = shape;
            door_a.exit_route.prebake_nodes();
            door_a.exit_route_position = Scenes.obj("exit_point", null, new Vector3(7, 2.5f, 0));
        });

        Session.Tap(door_a);
        Assert.True(Host.RunUntil(() => root.screen_fader.gameObject.activeSelf, 10));
        Near(new Vector3(7, 2.5f), At);
        Assert.True(Host.RunUntil(() => Session.Scene == "door_room_b" && Cid != null && !root.Input_blocked && !root.screen_fader.gameObject.activeSelf, 30));
        Assert.Equal(new Vector3(-6, -2, 0), At);
        Assert.Equal(-1, Cid.transform_body.localScale.x);
        Assert.Equal(1, Weight("Side"));

        Session.Tap(door_b);
        // The first tap starts the walk; a second tap on the same door while walking is expected
        // to start the exit at once, with the player still over 1 unit from the door's walk
        // position.
        Assert.True(Walking);
        Session.Tap(door_b);
        Assert.True(root.Input_blocked);
        Assert.True(root.screen_fader.gameObject.activeSelf);
        Assert.True(Vector2.Distance(At, door_b.walk_position) > 1);
        Assert.True(Host.RunUntil(() => Session.Scene == "door_room_a" && Cid != null && !root.Input_blocked && !root.screen_fader.gameObject.activeSelf, 30));
        // from_b has no rotation and is expected to leave the player on the Back layer.
        Assert.Equal(new Vector3(-3, -3, 0), At);
        Assert.Equal(1, Weight("Back"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void hotspot_markers_register_and_fade_in_and_out_with_show_and_hide_hotspots()
    {
        Session.Start();
        Session.To_first_room();
        Interactable_object[] spots = null;
        Session.Go_to_room("test_room", r =>
        {
            spots = new[] { Hotspot("chest", 5), Hotspot("window", -5) };
            foreach (Interactable_object o in spots) o.hotspot_indicator.AddComponent<Hotspot_fade_in_and_out>();
        });
        Func<float[]> alphas = () => spots.Select(o => o.hotspot_indicator.GetComponent<SpriteRenderer>().color.a).ToArray();
        Assert.Equal(spots.Select(o => o.hotspot_indicator), root.hotspot_list.Select(h => h.gameObject));
        Assert.Equal(new[] { 0f, 0f }, alphas());
        root.show_hotspots();
        // Five frames into the show the markers are mid-fade, and 0.5 more seconds bring them to
        // full alpha; hiding takes them back to 0 in the same time.
        Host.Frames(5);
        Assert.All(alphas(), a => Assert.InRange(a, 0.1f, 0.9f));
        Host.Run(0.5f);
        Assert.Equal(new[] { 1f, 1f }, alphas());
        root.hide_hotspots();
        Host.Run(0.5f);
        Assert.Equal(new[] { 0f, 0f }, alphas());
        Assert.Empty(Host.errors);
    }
}
