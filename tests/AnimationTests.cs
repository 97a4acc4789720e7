// Animation-driven scripts (state callbacks called with the Animator, animation events sent by name),
// visual effects over frames, and the developer tools' gizmos.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests the animation-side scripts by calling their StateMachineBehaviour callbacks directly and
/// by sending animation-event names with SendMessage. It then checks the Animator parameters,
/// GameObject activity, audio sources and recorded gizmo lines those scripts leave behind. Most
/// tests begin with room, which starts a fresh session, registers localized lines and enters a test
/// room built by a content callback. Simulated time moves only through Host.Run, Host.Frame,
/// Host.Frames and RunUntil, so each timing asserted here is an exact amount of host time. Each
/// test ends by requiring that the host logged no errors.
/// </summary>
public class AnimationTests
{
    /// <summary>
    /// Counts continue_script calls, so a test can assert that an animation event stepped whichever
    /// director is current exactly once.
    /// </summary>
    class counting_director : Idirectable { public int steps; public void continue_script() { steps++; } }

    /// <summary>
    /// Default state info passed to every behaviour callback below; the behaviours are invoked by
    /// hand with it and layer 0, not by a playing controller.
    /// </summary>
    static readonly AnimatorStateInfo info = new AnimatorStateInfo();

    /// <summary>
    /// Starts a new session, moves to the first room, registers the localized text in lines and
    /// enters "anim_room", running content while the room is built; returns the built room.
    /// </summary>
    static Scenes.Room room(Action<Scenes.Room> content = null, params string[] lines)
    {
        Session.Start();
        Session.To_first_room();
        // lines is read in triples of id, language 0 text and language 1 text, with the other four
        // slots empty; ("sign_title", "Title", "Titulo") reads "Title" until
        // root.language_selected is 1. A length that isn't a multiple of three throws on the last
        // partial triple.
        for (int i = 0; i < lines.Length; i += 3)
            Localization_dictionary.localizedText[lines[i]] = new LocalizedString("cid", new[] { lines[i + 1], lines[i + 2], "", "", "", "" });
        return Session.Go_to_room("anim_room", content);
    }

    /// <summary>
    /// Creates a root object named name at position and returns the T added to it.
    /// </summary>
    static T on<T>(string name, Vector3 position) where T : Component
    {
        return Scenes.obj(name, null, position).AddComponent<T>();
    }

    /// <summary>
    /// Adds a new Animator to the component's object, for scripts whose animator field the test
    /// then fills in by hand.
    /// </summary>
    static Animator body(Component c) { return c.gameObject.AddComponent<Animator>(); }
    /// <summary>
    /// Passes when the two points are at most d apart; the failure message shows both vectors.
    /// </summary>
    static void near(Vector3 want, Vector3 got, float d) { Assert.True(Vector3.Distance(want, got) <= d, want + " != " + got); }
    /// <summary>
    /// StateMachineBehaviour derives from ScriptableObject, so instances come from CreateInstance
    /// rather than new.
    /// </summary>
    static T make<T>() where T : StateMachineBehaviour, new() { return ScriptableObject.CreateInstance<T>(); }
    /// <summary>
    /// Clears each named trigger so the next GetBool reads only what the following call set.
    /// </summary>
    static void reset(Animator a, params string[] triggers) { foreach (string t in triggers) a.ResetTrigger(t); }

    /// <summary>
    /// Returns the first source on an object with this tag whose clip has this name, or null once
    /// there is none; tests use null to see that a sound has finished. Every tagged object is read
    /// for an AudioSource and its clip without a null check.
    /// </summary>
    static AudioSource playing(string tag, string clip)
    {
        return GameObject.FindGameObjectsWithTag(tag).Select(g => g.GetComponent<AudioSource>()).FirstOrDefault(s => s.clip.name == clip);
    }

    /// <summary>
    /// Calls the behaviours' enter and exit callbacks on one Animator and checks the triggers,
    /// variables, layer weights and offset they leave, then an animation-event trigger and Cid's
    /// wake-up voice.
    /// </summary>
    [Fact]
    public void state_callbacks_set_triggers_clear_vars_weigh_layers_pick_a_frame_and_wake_cid_with_his_voice()
    {
        room();
        Animator anim = on<Animator>("npc", Vector3.zero);

        var emote = make<animator_random_trigger>(); emote.triggers = new[] { "emote_a", "emote_b" };
        emote.OnStateEnter(anim, info, 0);
        // Entering alone sets neither trigger; the pick only shows after the exit.
        Assert.False(anim.GetBool("emote_a") || anim.GetBool("emote_b"));
        // Twenty enter and exit rounds: each must set exactly one trigger (the XOR), and over all
        // rounds both names must come up, so the choice isn't fixed.
        string[] picked = Enumerable.Range(0, 20).Select(i =>
        {
            reset(anim, "emote_a", "emote_b");
            emote.OnStateEnter(anim, info, 0);
            emote.OnStateExit(anim, info, 0);
            Assert.True(anim.GetBool("emote_a") ^ anim.GetBool("emote_b"));
            return anim.GetBool("emote_a") ? "emote_a" : "emote_b";
        }).Distinct().ToArray();
        Assert.Equal(2, picked.Length);
        reset(anim, "emote_a", "emote_b");
        emote.OnStateExit(anim, info, 0);                       // once per entry
        // With chance at zero an entry and exit pair sets nothing; the assertion below also covers
        // the bare exit just before, which had no entry of its own.
        emote.chance = 0;
        emote.OnStateEnter(anim, info, 0);
        emote.OnStateExit(anim, info, 0);
        Assert.False(anim.GetBool("emote_a") || anim.GetBool("emote_b"));

        var clear = make<disable_animator_vars>();
        clear.bool_list = new[] { "walking" }; clear.float_list = new[] { "speed" }; clear.int_list = new[] { "talk_indx" };
        // Runs once clearing on entry and once on exit. With true, entry already makes walking
        // false; with false, walking stays true until exit. In both runs the exit clears all three
        // kinds, to false, 0 and 0.
        foreach (bool on_enter in new[] { true, false })
        {
            clear.disable_on_enter = on_enter;
            anim.SetBool("walking", true); anim.SetFloat("speed", 2f); anim.SetInteger("talk_indx", 3);
            clear.OnStateEnter(anim, info, 0);
            Assert.Equal(!on_enter, anim.GetBool("walking"));
            clear.OnStateExit(anim, info, 0);
            Assert.False(anim.GetBool("walking"));
            Assert.Equal(0f, anim.GetFloat("speed"));
            Assert.Equal(0, anim.GetInteger("talk_indx"));
        }

        var show = make<change_animator_layer_status>(); show.layers = new[] { 1, 2 }; show.new_weigth = 1f;
        var hide = make<change_animator_layer_status>(); hide.layers = new[] { 2 }; hide.change_on_Enter = false;
        show.OnStateEnter(anim, info, 0);
        hide.OnStateEnter(anim, info, 0);
        Assert.Equal(new[] { 1f, 1f }, new[] { anim.GetLayerWeight(1), anim.GetLayerWeight(2) });
        // Order matters: hide's exit drops layer 2, and show's exit after it leaves the weights at
        // 1 and 0. So show, which raised both layers on entry, doesn't raise them again on exit.
        hide.OnStateExit(anim, info, 0);
        show.OnStateExit(anim, info, 0);
        Assert.Equal(new[] { 1f, 0f }, new[] { anim.GetLayerWeight(1), anim.GetLayerWeight(2) });

        var frame = make<animation_script_random_frame>(); frame.min = 0.25f; frame.max = 0.75f;
        // Five entries each write the "offset" float; every value must lie in 0.25 to 0.75, and
        // the values must not all be equal.
        float[] offsets = Enumerable.Range(0, 5).Select(i => { frame.OnStateEnter(anim, info, 0); return anim.GetFloat("offset"); }).ToArray();
        Assert.All(offsets, o => Assert.InRange(o, 0.25f, 0.75f));
        Assert.True(offsets.Distinct().Count() > 1);

        // an animation event on the object sets the trigger its script names
        animation_setTrigger_bh trigger = anim.gameObject.AddComponent<animation_setTrigger_bh>();
        trigger.anim = anim; trigger.trigger_name = "surprise";
        // SendMessage calls set_trigger on every component of the object, as an animation event
        // would.
        anim.gameObject.SendMessage("set_trigger");
        Assert.True(anim.GetBool("surprise"));

        // cid wakes up: his voice plays where he is, for the clip's length
        Host.RegisterResource(music_manager.get_voice_path() + "cid_wakes_up", Scenes.clip("cid_wakes_up", 1f));
        // The voice is loaded from the voice path plus the clip name, so the resource is
        // registered there first; the behaviour is handed the player's body Animator.
        make<wakesupsound_anim_bh>().OnStateEnter(root.player_script.body, info, 0);
        AudioSource voice = playing(music_manager.Tag_voice, "cid_wakes_up");
        Assert.True(voice.isPlaying);
        Assert.Equal(root.player_script.transform.position, voice.transform.position);
        // The clip lasts one second, so 1.1 seconds later its source is gone and playing finds
        // none.
        Host.Run(1.1f);
        Assert.Null(playing(music_manager.Tag_voice, "cid_wakes_up"));
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Sends each animation-event name to the object carrying its component, then checks the
    /// sprite, child object, particles, sounds and held walk that the event changes.
    /// </summary>
    [Fact]
    public void animation_events_change_sprite_show_objects_burst_particles_play_sounds_and_hold_the_walk()
    {
        GameObject prop = null, lid = null, speaker = null, jukebox = null;
        AudioClip creak = Scenes.clip("creak", 0.5f), bark = Scenes.clip("bark", 0.5f);
        Scenes.Room r = room(rm =>
        {
            prop = Scenes.obj("prop", null, new Vector3(3, 2, 0));
            prop.AddComponent<SpriteRenderer>().sprite = Scenes.sprite("closed", 100, 100);
            animation_change_sprite sprite = prop.AddComponent<animation_change_sprite>();
            sprite.sp_render = prop.GetComponent<SpriteRenderer>(); sprite.sp = Scenes.sprite("open", 100, 100);
            lid = Scenes.obj("lid", prop.transform, Vector3.zero);
            lid.SetActive(false);
            prop.AddComponent<animation_go_appear>().go = lid;
            animation_particle_burst burst = prop.AddComponent<animation_particle_burst>();
            burst.ps = prop.AddComponent<ParticleSystem>(); burst.busrt_q = 12;
            prop.AddComponent<animation_prevent_walking>().g_character = rm.player;
            speaker = on<animation_play_sound>("speaker", new Vector3(-4, 1, 0)).gameObject;
            jukebox = on<animation_random_sound>("jukebox", Vector3.zero).gameObject;
            jukebox.GetComponent<animation_random_sound>().aClips = new[] { bark };
        });

        prop.SendMessage("change_sprite");
        Assert.Equal("open", prop.GetComponent<SpriteRenderer>().sprite.name);
        prop.SendMessage("object_appears");
        Assert.True(lid.activeSelf);
        prop.SendMessage("object_disappears");
        Assert.False(lid.activeSelf);
        // Two bursts of busrt_q 12 leave 24 particles, so a burst adds to the live particles
        // instead of replacing them.
        prop.SendMessage("set_burst"); prop.SendMessage("set_burst");
        Assert.Equal(24, prop.GetComponent<ParticleSystem>().particleCount);

        // The speaker's play_sound gets its clip as the event argument; the jukebox's gets none
        // and picks from aClips, which holds only bark.
        speaker.SendMessage("play_sound", creak); jukebox.SendMessage("play_sound");
        AudioSource creaking = playing(music_manager.Tag_FX, "creak");
        Assert.Equal(new Vector3(-4, 1, 0), creaking.transform.position);
        // The effect plays at the speaker's position and at the music manager's fx volume.
        Assert.Equal(music_manager.get_fx_volume(), creaking.volume);
        Assert.True(playing(music_manager.Tag_FX, "bark").isPlaying);
        // 0.6 seconds outlasts the 0.5 second clip, so the creak's source is gone.
        Host.Run(0.6f);
        Assert.Null(playing(music_manager.Tag_FX, "creak"));

        // the walk is held while the animation says so
        Vector3 start = r.player.transform.position;
        prop.SendMessage("cant_walk");
        // After cant_walk, a tap on the floor moves the player less than 0.1 in a second.
        Session.Tap(new Vector3(10, -2, 0));
        Host.Run(1f);
        Assert.True(Vector3.Distance(start, r.player.transform.position) < 0.1f);
        prop.SendMessage("set_movement_speed", 4f);
        Assert.Equal(4f, r.player.Movement_speed);
        // set_walking_speed lets the walk go on again: a second tap moves the player more than 3
        // units right within a second, at the speed of 4 set just before.
        prop.SendMessage("set_walking_speed");
        Session.Tap(new Vector3(10, -2, 0));
        Host.Run(1f);
        Assert.True(r.player.transform.position.x > start.x + 3);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// One sign object carries the localized text that shows lines in turn, the cutscene step and
    /// the scene change; each is reached by its event name.
    /// </summary>
    [Fact]
    public void animation_events_say_localized_lines_in_turn_step_the_cutscene_and_change_the_scene()
    {
        Text sign = null;
        room(r =>
        {
            sign = Scenes.text("sign", null, new Vector3(2, 2, 0));
            sign.gameObject.AddComponent<animation_set_loc_text>().text = sign;
            sign.GetComponent<animation_set_loc_text>().auto_text_timing = 0.5f;
            sign.gameObject.AddComponent<animation_continue_current_cutscene>();
            sign.gameObject.AddComponent<animation_change_scene>();
        }, "sign_1", "First", "", "sign_2", "Second", "");
        // Only sign_1 gets a voice clip, one second long.
        Host.RegisterResource(music_manager.get_voice_path() + "sign_1", Scenes.clip("sign_1", 1f));

        // lines sign_1, sign_2, each for its voice's length (none for sign_2) and the timing after it
        sign.SendMessage("set_max", 2); sign.SendMessage("set_autotext", "sign_");
        Assert.Equal("First", sign.text);
        Assert.True(playing(music_manager.Tag_voice, "sign_1").isPlaying);
        Host.Run(1.4f);
        Assert.Equal("First", sign.text);
        Host.Run(0.2f);
        Assert.Equal("Second", sign.text);
        Host.Run(0.6f);
        Assert.Equal("", sign.text);
        Host.Run(1f);
        Assert.Equal("", sign.text);

        counting_director director = new counting_director();
        // This first send comes while the counter isn't the current director, so only the second
        // send adds a step.
        sign.SendMessage("continue_cutscene");
        root.current_cutscene_director = director;
        sign.SendMessage("continue_cutscene");
        Assert.Equal(1, director.steps);

        Scenes.Room next = null;
        // The builder sets next when it runs, so the wait below knows the room itself was built,
        // not just named.
        Scenes.builders["anim_room_2"] = () => next = Scenes.room("anim_room_2");
        sign.SendMessage("change_scene", "anim_room_2");
        // change_scene turns the screen fader on and clears the current director at once; the new
        // scene, its room and unblocked input follow within ten seconds.
        Assert.True(root.screen_fader.gameObject.activeSelf);
        Assert.Null(root.current_cutscene_director);
        Assert.True(Host.RunUntil(() => Session.Scene == "anim_room_2" && next != null && !root.Input_blocked, 10));
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// For each giver, player_grab starts Cid's grab. Between 0.4 and 0.6 seconds later the item
    /// reaches the saved game, the giver's bool is cleared and Cid's end_grab is set.
    /// </summary>
    [Fact]
    public void betsy_bob_and_the_vending_machine_hand_their_item_after_the_grab()
    {
        Animator betsy = null, bob = null, vm = null;
        Scenes.Room r = room(rm =>
        {
            betsy = body(on<betsy_anim_script>("betsy", Vector3.zero)); betsy.GetComponent<betsy_anim_script>().body = betsy;
            bob = body(on<bob_anim_script>("bob", Vector3.zero)); bob.GetComponent<bob_anim_script>().anim = bob;
            vm = body(on<vm_anim_script>("vm", Vector3.zero)); vm.GetComponent<vm_anim_script>().anim = vm;
            betsy.SetBool("flan", true); bob.SetBool("boat", true); vm.SetBool("tomato", true);
        });
        Animator cid = r.player.body;
        // Each tuple holds the giver's Animator, the bool it starts with, and the id of the item
        // it hands over.
        foreach (var giver in new[] { Tuple.Create(betsy, "flan", "worm_sufle"), Tuple.Create(bob, "boat", "paper_boat"), Tuple.Create(vm, "tomato", "tomatoe") })
        {
            reset(cid, "grab", "end_grab");
            giver.Item1.SendMessage("player_grab");
            Assert.True(cid.GetBool("grab"));
            Host.Run(0.4f);
            Assert.Null(saveload_bh.get_currentGame().get_item(giver.Item3));
            Host.Run(0.2f);
            Assert.NotNull(saveload_bh.get_currentGame().get_item(giver.Item3));
            Assert.False(giver.Item1.GetBool(giver.Item2));
            Assert.True(cid.GetBool("end_grab"));
        }
        // Bob and the vending machine also record an event each; no event is checked for Betsy.
        Assert.True(root.get_event("bobgiveboat") && root.get_event("vm_give_tomato"));
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Builds the room here rather than through room, so that saved events can be added before the
    /// characters' scripts start. Then checks how each script answers its animation events.
    /// </summary>
    [Fact]
    public void characters_scripts_read_saved_events_at_start_and_answer_their_animation_events()
    {
        Session.Start();
        Session.To_first_room();
        // These events are added before Go_to_room so the scripts' start-up reads see them; the
        // assertion after the build checks the four resulting states together.
        foreach (string e in new[] { "mayor_d_1", "green_lizard_appear", "betsy_cr_1", "vm_give_tomato" }) root.add_event(e);
        mayor_anim_scripts mayor = null; jack_anim_script jack = null; Animator betsy = null, vm = null;
        wal_anim_script wal = null; gambler_anim_script gambler = null; vigo_anim_script vigo = null;
        jeffrey_anim_scripts jeffrey = null; giovani_anim_script giovani = null;
        Scenes.Room r = Session.Go_to_room("anim_room", rm =>
        {
            mayor = on<mayor_anim_scripts>("mayor", Vector3.zero);
            mayor.pills = Scenes.obj("pills", mayor.transform, Vector3.zero); mayor.pills.SetActive(false);
            jack = on<jack_anim_script>("jack", Vector3.zero);
            jack.lizard_tail = Scenes.obj("tail", jack.transform, Vector3.zero); jack.lizard_tail.SetActive(false);
            betsy = body(on<betsy_anim_script>("betsy", Vector3.zero)); betsy.GetComponent<betsy_anim_script>().body = betsy;
            vm = body(on<vm_anim_script>("vm", Vector3.zero)); vm.GetComponent<vm_anim_script>().anim = vm;
            betsy.SetBool("flan", true); vm.SetBool("tomato", true);
            wal = on<wal_anim_script>("wal", Vector3.zero);
            wal.walstand = Scenes.obj("stand", wal.transform, Vector3.zero); wal.walstand.SetActive(false);
            wal.walsleep = Scenes.obj("sleep", wal.transform, Vector3.zero);
            gambler = on<gambler_anim_script>("gambler", Vector3.zero);
            gambler.gambler_anim = body(gambler); gambler.dice = Scenes.obj("dice", gambler.transform, Vector3.zero);
            vigo = on<vigo_anim_script>("vigo", Vector3.zero);
            vigo.vigo_anim = body(vigo); vigo.energy_anim = Scenes.obj("energy", vigo.transform, Vector3.zero).AddComponent<Animator>();
            jeffrey = on<jeffrey_anim_scripts>("jeffrey", Vector3.zero); jeffrey.anim = body(jeffrey);
            giovani = on<giovani_anim_script>("giovani", Vector3.zero); giovani.anim = body(giovani);
        });
        Assert.True(mayor.pills.activeSelf && jack.lizard_tail.activeSelf && !betsy.GetBool("flan") && !vm.GetBool("tomato"));

        // set_awake records walawake and swaps the sleeping object for the standing one.
        wal.SendMessage("set_awake");
        Assert.True(root.get_event("walawake") && wal.walstand.activeSelf && !wal.walsleep.activeSelf);

        gambler.SendMessage("throwdice");
        Assert.True(gambler.gambler_anim.GetBool("dice"));
        // After throwdice has set the dice bool, seekdice and nodice together clear it and hide
        // the dice.
        gambler.SendMessage("seekdice"); gambler.SendMessage("nodice");
        Assert.False(gambler.gambler_anim.GetBool("dice") || gambler.dice.activeSelf);

        vigo.SendMessage("activate_energy");
        Assert.True(vigo.vigo_anim.GetBool("energy") && vigo.energy_anim.GetBool("active"));
        vigo.SendMessage("deactivate_energy");
        Assert.False(vigo.energy_anim.GetBool("active"));

        Animator cid = r.player.body;
        jeffrey.SendMessage("bottle_true"); jeffrey.SendMessage("grab_wiskey");
        Assert.True(jeffrey.anim.GetBool("floor_bottle") && jeffrey.anim.GetBool("whiskey"));
        jeffrey.SendMessage("bottle_false");
        Assert.False(jeffrey.anim.GetBool("floor_bottle"));
        counting_director director = new counting_director();
        // While the counter is the current director, continue_movie steps it once; it is cleared
        // again afterwards so the next events don't step it.
        root.current_cutscene_director = director; jeffrey.SendMessage("continue_movie");
        Assert.Equal(1, director.steps);
        root.current_cutscene_director = null;
        // cid_give starts Cid's grab, and 0.6 seconds later his end_grab is set.
        jeffrey.SendMessage("cid_give");
        Assert.True(cid.GetBool("grab"));
        Host.Run(0.6f);
        Assert.True(cid.GetBool("end_grab"));

        // giovani hands his drink only once he has said so (set_grab), and once
        reset(cid, "grab", "end_grab");
        // drink and cid_grab sent before set_grab don't start Cid's grab.
        giovani.SendMessage("drink"); giovani.SendMessage("cid_grab");
        Assert.False(cid.GetBool("grab"));
        giovani.SendMessage("set_grab"); giovani.SendMessage("cid_grab");
        Assert.True(cid.GetBool("grab") && giovani.anim.GetBool("item"));
        Host.Run(0.6f);
        Assert.True(cid.GetBool("end_grab"));
        Assert.False(giovani.anim.GetBool("item"));
        // A third cid_grab after the hand-over starts nothing.
        cid.ResetTrigger("grab"); giovani.SendMessage("cid_grab");
        Assert.False(cid.GetBool("grab"));
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Builds the effects inside Host.Build and then advances only by whole frames, so each check
    /// sits at a fixed frame count: 15, 30, 60 and 120.
    /// </summary>
    [Fact]
    public void effects_fade_on_hover_fly_grow_and_shrink_breathe_and_zoom_over_frames()
    {
        room();
        SpriteRenderer glow = null; Text label = null; Transform fly = null, pulse = null; SpriteRenderer breath = null; Camera cam = null;
        Host.Build(() =>
        {
            glow = on<SpriteRenderer>("glow", new Vector3(-6, 3, 0));
            glow.sprite = Scenes.sprite("glow", 200, 200);
            glow.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
            glow.gameObject.AddComponent<Effect_alpha_on_mouse_over>().sp_render = glow;
            label = Scenes.text("label", glow.transform, Vector3.zero);
            label.gameObject.AddComponent<text_copy_sprender_alpha>().parent_obj = glow;
            fly = on<Effect_fly_movement>("fly", new Vector3(5, 3, 0)).transform;
            Effect_grow_and_shrink grow = on<Effect_grow_and_shrink>("pulse", new Vector3(0, 4, 0));
            // With random start off and linear movement the scale can be checked at exact frame
            // counts. It is midway between 0.75 and 1.5 after 15 frames, held at the 1.5 maximum
            // after 60, and back near 0.75 within the next 60 once time_change_direction turns it.
            grow.random_start = false; grow.cushioned_movement = false;
            grow.scale_min = 0.75f; grow.scale_max = 1.5f; grow.effect_speed = 1f; grow.time_change_direction = 1f;
            pulse = grow.transform;
            breath = on<SpriteRenderer>("breath", new Vector3(0, 3, 0));
            Effect_light_breath light = breath.gameObject.AddComponent<Effect_light_breath>();
            // Random start is off, and with animate_alpha set the light's alpha is checked along
            // with its scale.
            light.random_start = false; light.animate_alpha = true;
            cam = on<Camera>("zoom_camera", Vector3.zero);
            cam.orthographicSize = 5f;
            cam.gameObject.AddComponent<Effect_zoom_camera>();
        });
        // The zoom runs from the orthographic size 5 set above towards 3: it reads 4.5 after 15
        // frames and 3 after 60.
        cam.GetComponent<Effect_zoom_camera>().set_zoom(3f);

        // the pointer off it: gone; over it: shown; the label follows the sprite's alpha
        Host.SetMousePosition(Scenes.screen_point(new Vector3(8, -4, 0)));
        Host.Frames(15);
        Assert.Equal(0f, glow.color.a);
        Assert.Equal(0f, label.color.a);
        near(new Vector3(5, 3, 0), fly.position, 0.02f);           // halfway of its swing
        near(new Vector3(1.25f, 1.25f, 1), pulse.localScale, 0.01f);
        Assert.Equal(4.5f, cam.orthographicSize, 3);

        Host.SetMousePosition(Scenes.screen_point(glow.transform.position));
        Host.Frames(15);
        Assert.Equal(1f, glow.color.a);
        Assert.Equal(1f, label.color.a);
        near(new Vector3(6, 4, 0), fly.position, 0.02f);           // the swing's end
        Assert.Equal(0.75f, breath.transform.localScale.x, 2);                          // from its size down to half
        Assert.Equal(0.75f, breath.color.a, 2);

        Host.SetMousePosition(Scenes.screen_point(new Vector3(8, -4, 0)));
        Host.Frames(30);
        Assert.Equal(0f, glow.color.a);
        // After 60 frames the fly is at (4, 2), the other end of the swing that runs through its
        // start (5, 3) to (6, 4).
        near(new Vector3(4, 2, 0), fly.position, 0.02f);
        Assert.InRange(pulse.localScale.y, 1.5f, 1.52f);                                // held at its max
        Assert.Equal(0.5f, breath.transform.localScale.x, 2);
        Assert.Equal(3f, cam.orthographicSize, 3);

        float[] shrink = Enumerable.Range(0, 60).Select(i => { Host.Frame(); return pulse.localScale.y; }).ToArray();
        Assert.InRange(shrink.Min(), 0.73f, 0.77f);                                     // turned after a second, down to its min
        Assert.Equal(1f, breath.transform.localScale.x, 2);                             // and the light back to its size
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Moves the camera to a target and checks the two backgrounds against it. Then checks the text
    /// effects and language switching, and the two ways a tremor is started.
    /// </summary>
    [Fact]
    public void backgrounds_follow_the_camera_texts_get_outline_shadow_and_language_and_the_camera_trembles()
    {
        Transform far = null, fixed_bg = null; Text title = null;
        room(r =>
        {
            far = on<parallax_background_bh>("far", Vector3.zero).transform;
            // With parallax_strenght 0.5 the far background sits at half the camera's x and y,
            // with z at 0; with the camera at x 2 that puts it at x 1.
            far.GetComponent<parallax_background_bh>().parallax_strenght = 0.5f;
            fixed_bg = on<stationary_background_bh>("sky", new Vector3(1, 1, 20)).transform;
            title = Scenes.text("title", null, Vector3.zero);
            title.gameObject.AddComponent<set_text_outline_and_shadow>();
            title.gameObject.AddComponent<localize_text>().localization_id = "sign_title";
        }, "sign_title", "Title", "Titulo");
        Transform cam = Camera.main.transform;
        // The sky's offset from the camera is read before the camera moves and must be unchanged
        // afterwards.
        Vector3 sky_offset = fixed_bg.position - cam.position;
        GameObject target = Scenes.obj("target", null, new Vector3(2, 1, 0));
        // The camera follows this target; three seconds later it has reached x 2.
        root.main_camera_script.camera_target = target;
        Host.Run(3f);
        Assert.Equal(2f, cam.position.x, 2);
        near(new Vector3(cam.position.x * 0.5f, cam.position.y * 0.5f, 0), far.position, 0.001f);
        near(cam.position + sky_offset, fixed_bg.position, 0.001f);

        Outline outline = title.GetComponent<Outline>();
        // Outline derives from Shadow in Unity UI, so GetComponents<Shadow> returns both; the
        // plain shadow is the one that isn't an Outline.
        Shadow shadow = title.GetComponents<Shadow>().Single(s => !(s is Outline));
        Assert.Equal(new Vector2(2, -2), outline.effectDistance);
        Assert.Equal(new Vector2(5, -5), shadow.effectDistance);
        Assert.Equal(Color.black, shadow.effectColor);

        Assert.Equal("Title", title.text);
        root.language_selected = 1;
        // Switching the object off and on relocalizes it with language 1; relocalize() does the
        // same on demand after the switch back to 0.
        title.gameObject.SetActive(false);
        title.gameObject.SetActive(true);
        Assert.Equal("Titulo", title.text);
        root.language_selected = 0;
        title.GetComponent<localize_text>().relocalize();
        Assert.Equal("Title", title.text);

        // a tremor throws the camera off where it rests and back, frame by frame, less each time, for about a second
        float rest = cam.position.x;
        root.main_camera_script.create_tremor();
        float[] xs = Enumerable.Range(0, 10).Select(i => { Host.Frame(); return cam.position.x - rest; }).ToArray();
        // Even frames throw the camera 0.15 to 0.2 right of rest, odd frames bring it back within
        // 0.02, and the throw on frame 8 is smaller than the one on frame 0.
        Assert.All(new[] { 0, 2, 4, 6, 8 }, i => Assert.InRange(xs[i], 0.15f, 0.2f));
        Assert.All(new[] { 1, 3, 5, 7, 9 }, i => Assert.InRange(xs[i], -0.02f, 0.02f));
        Assert.True(xs[8] < xs[0]);
        Host.Run(1.5f);
        Assert.Equal(rest, cam.position.x, 2);
        // The mongoose's create_tremor event shakes the camera with the same alternation; only the
        // size of each throw is checked, not its side.
        on<mangoose_animator_scripts>("mangoose", Vector3.zero).SendMessage("create_tremor");
        xs = Enumerable.Range(0, 10).Select(i => { Host.Frame(); return cam.position.x - rest; }).ToArray();
        Assert.True(Math.Abs(xs[0]) > 0.15f && Math.Abs(xs[1]) < 0.02f && Math.Abs(xs[8]) < Math.Abs(xs[0]));
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Checks that the dev tools hide themselves in play. It then records the gizmo lines each tool
    /// draws and compares them with the expected strings.
    /// </summary>
    [Fact]
    public void developer_tools_draw_their_gizmos_and_hide_in_the_game()
    {
        Scenes.Room r = room();
        GameObject tool = null, shown = null, arrow = null, center = null;
        Draw_camera_position_box box = null; Draw_sphere_gizmo mark = null;
        Host.Build(() =>
        {
            tool = on<SpriteRenderer>("tool", new Vector3(2, 3, 0)).gameObject;
            // After one frame hide_dev_tools leaves the sprite with alpha 0, unless hide_this is
            // false.
            tool.AddComponent<hide_dev_tools>();
            tool.AddComponent<Draw_box_gizmo>().size = new Vector3(4, 2, 0);
            shown = on<SpriteRenderer>("shown_tool", Vector3.zero).gameObject;
            shown.AddComponent<hide_dev_tools>().hide_this = false;
            box = on<Draw_camera_position_box>("camera_box", new Vector3(1, 1, 0));
            box.cam_settings = box.gameObject.AddComponent<camera_position>();
            box.cam_settings.new_zoom = 3f;
            mark = on<Draw_sphere_gizmo>("mark", new Vector3(-1, 2, 0));
            mark.sphere_color = Color.red;
            arrow = Scenes.obj("arrow", null, new Vector3(1, 1, 0));
            arrow.transform.localScale = new Vector3(2, 2, 1);
            arrow.AddComponent<Draw_arrow_with_center>();
            center = Scenes.obj("center", null, new Vector3(1, 5, 0));
            arrow.GetComponent<Draw_arrow_with_center>()._center = center;
        });
        Host.Frame();
        Assert.Equal(0f, tool.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1f, shown.GetComponent<SpriteRenderer>().color.a);

        // Records one gizmo pass: clears the host's drawn list, resets the colour, sends the
        // message and returns a copy of what was drawn. Each entry reads "wirecube center size
        // color" or "line from to color".
        Func<GameObject, string, string[]> draw = (go, message) =>
        {
            Gizmos.drawn.Clear();
            Gizmos.color = Color.white;                 // as the editor starts each script's gizmos
            go.SendMessage(message);
            return Gizmos.drawn.ToArray();
        };
        Assert.Equal(new[] { "wirecube " + new Vector3(2, 3, 0) + " " + new Vector3(4, 2, 0) + " " + Color.white }, draw(tool, "OnDrawGizmosSelected"));
        // With new_zoom 3 the box is 6 units high, twice the zoom, and 6 × aspect wide, centred on
        // the box object.
        Assert.Equal(new[] { "wirecube " + new Vector3(1, 1, 0) + " " + new Vector3(6 * Camera.main.aspect, 6, 0) + " " + Color.white },
                     draw(box.gameObject, "OnDrawGizmosSelected"));
        // Without draw_target the mark draws nothing; with it, a 0.2 cube in sphere_color.
        Assert.Empty(draw(mark.gameObject, "OnDrawGizmosSelected"));
        mark.draw_target = true;
        Assert.Equal(new[] { "wirecube " + new Vector3(-1, 2, 0) + " " + new Vector3(0.2f, 0.2f, 0) + " " + Color.red }, draw(mark.gameObject, "OnDrawGizmosSelected"));

        // the arrow: a unit line from the tool towards the center and the two strokes of its head
        Func<float, float, string> at = (x, y) => new Vector3(x, y, 0).ToString();
        string yellow = " " + Color.yellow;
        // With the center above the tool, a unit line runs from (1, 1) up to (1, 2). Head strokes
        // then go 0.2 back and 0.2 to each side, to (1.2, 1.8) and (0.8, 1.8). The object's scale
        // of 2 doesn't lengthen the line.
        Assert.Equal(new[] { "line " + at(1, 1) + " " + at(1, 2) + yellow, "line " + at(1, 2) + " " + at(1.2f, 1.8f) + yellow,
                             "line " + at(1, 2) + " " + at(0.8f, 1.8f) + yellow }, draw(arrow, "OnDrawGizmosSelected"));
        // With the center moved right, the shape turns: the tip is at (2, 1) and the strokes go to
        // (1.8, 0.8) and (1.8, 1.2).
        center.transform.position = new Vector3(6, 1, 0);
        Assert.Equal(new[] { "line " + at(1, 1) + " " + at(2, 1) + yellow, "line " + at(2, 1) + " " + at(1.8f, 0.8f) + yellow,
                             "line " + at(2, 1) + " " + at(1.8f, 1.2f) + yellow }, draw(arrow, "OnDrawGizmosSelected"));
        // Drawing leaves the object's scale unchanged and the Gizmos matrix at identity.
        Assert.Equal(new Vector3(2, 2, 1), arrow.transform.localScale);
        Assert.Equal(Matrix4x4.identity.MultiplyPoint(Vector3.one), Gizmos.matrix.MultiplyPoint(Vector3.one));

        // the floor's grid: its bounds, then a node each (blue walkable, red not), yellow along the last path found
        Session.Tap(new Vector3(10, -3, 0));
        Host.Run(0.5f);
        string[] grid = draw(r.floor.gameObject, "OnDrawGizmos");
        Bounds bounds = r.floor.grid_collider.bounds;
        Assert.Equal("wirecube " + bounds.center + " " + bounds.size + " " + Color.white, grid[0]);
        // After the bounds line, each node gives exactly one line, so colour counts split them:
        // yellow lines match the path, blue the walkable nodes off it, red the unwalkable ones.
        Assert.Equal(r.floor.nodeGrid.Count, grid.Length - 1);
        Assert.Equal(r.floor._debug_path.Count, grid.Count(l => l.EndsWith(Color.yellow.ToString())));
        Assert.True(r.floor._debug_path.Count >= 2);
        Assert.Equal(r.floor.nodeGrid.Count(n => n.walkable && !r.floor._debug_path.Contains(n)), grid.Count(l => l.EndsWith(Color.blue.ToString())));
        Assert.Equal(r.floor.nodeGrid.Count(n => !n.walkable), grid.Count(l => l.EndsWith(Color.red.ToString())));
        // With draw_gizmos false the floor's whole pass is skipped, bounds included.
        r.floor.draw_gizmos = false;
        Assert.Empty(draw(r.floor.gameObject, "OnDrawGizmos"));
        Assert.Empty(Host.errors);
    }
}
