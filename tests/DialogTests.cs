// Conversations (Dialog_tree and its subclasses), cutscenes (cutscene_director and its subclasses) and the
// chapters' content classes that join them, driven by taps and the host's animation events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives conversations and cutscenes end to end through the inputs a player gives: Session.Verb
/// and taps pick hotspots, and choose taps a dialog button's collider. said polls the text manager
/// on every host step, records each new "speaker: text" line and taps to skip once a line has been
/// up 0.2 seconds. Each line id is registered by lines to show as "[id]", so expected transcripts
/// are built with who_says and range. Rooms come from Session.Go_to_room or from enter, which
/// changes scene without waiting for input. Tests end by checking that control returned and that no
/// host errors were logged.
/// </summary>
public class DialogTests
{
    // ---- helpers: lines, rooms, actors, choices ----

    // the dialogue ids a test needs, said as "[id]" by the given actor
    static void lines(string actor, params string[] ids)
    {
        // Any earlier text for the id is replaced; the actor string goes to LocalizedString, and
        // the text "[id]" fills only the first slot.
        foreach (string id in ids) Localization_dictionary.localizedText[id] = new LocalizedString(actor, new[] { "[" + id + "]", "", "", "", "", "" });
    }
    static string[] range(string prefix, int from, int to)
    {
        // Inclusive at both ends: range("x_", 2, 5) gives x_2, x_3, x_4 and x_5; from one past to
        // gives an empty array.
        return Enumerable.Range(from, to - from + 1).Select(i => prefix + i).ToArray();
    }

    // runs until done, keeping each line shown as "speaker: text" (the speaker is the object its text hangs
    // from); the player taps to skip each line once it has been read a moment
    static List<string> said(Func<bool> done, float seconds = 60)
    {
        // said collects the transcript; shown holds the time the latest new line appeared.
        List<string> said = new List<string>();
        float shown = 0;
        Host.RunUntil(() =>
        {
            // The player's text comes first, then each extra floating text; a text that is empty
            // or has no center is skipped.
            foreach (floating_text t in new[] { root.text_manager.txt_player }.Concat(root.text_manager.txt_extra))
            {
                if (t.real_text == "" || t.center == null) continue;
                // The speaker is the name of the root object above the text's center, so a line
                // hanging from an object under "dan" reads "dan: ...".
                string line = t.center.transform.root.name + ": " + t.real_text;
                // A line is added only when it differs from the last one recorded, so a line held
                // over many steps counts once; each new line restarts the 0.2 second reading time.
                if (said.Count == 0 || said[said.Count - 1] != line) { said.Add(line); shown = Time.time; }
            }
            // While someone is talking and the latest line has been up over 0.2 seconds, the
            // player taps 3 units above the camera's centre to skip it; shown is shared by all the
            // texts.
            if (root.text_manager.talking && Time.time - shown > 0.2f) Host.ClickWorld(Camera.main.transform.position + new Vector3(0, 3, 0));
            // RunUntil's own result is dropped, so callers check their end state themselves
            // afterwards; the default limit is 60 seconds.
            return done();
        }, seconds);
        return said;
    }
    /// <summary>
    /// Control is back only when input isn't blocked, no one is talking and neither a cutscene
    /// director nor a dialog tree is current.
    /// </summary>
    static bool input_back() { return !root.Input_blocked && !root.text_manager.talking && root.current_cutscene_director == null && root.current_dialog_tree == null; }
    /// <summary>
    /// who_says("cid", "a", "b") gives "cid: [a]" and "cid: [b]", the form said records for ids
    /// registered by lines.
    /// </summary>
    static string[] who_says(string who, params string[] ids) { return ids.Select(i => who + ": [" + i + "]").ToArray(); }

    // a room of the test's own, reached without waiting for input (a cutscene may take it at once)
    static Scenes.Room enter(string name, Action<Scenes.Room> content)
    {
        Scenes.Room built = null;
        // built is set only when the builder runs, so the wait knows the room exists, not just the
        // scene name.
        Scenes.builders[name] = () => built = Scenes.room(name, null, null, content);
        root.change_scene(name, true, false);
        Assert.True(Host.RunUntil(() => Session.Scene == name && built != null, 30));
        // Two more frames let the new room's objects run before the test looks at them.
        Host.Frames(2);
        return built;
    }

    // an actor to talk to: the hotspot, its dialog tree and the speaker registered under the name its lines give
    static T actor<T>(string name, Vector3 position) where T : Dialog_tree
    {
        // A 2 by 3 hotspot named name; as a root object, its name is also the speaker that said
        // reports.
        Interactable_actor hotspot = Scenes.hotspot<Interactable_actor>(name, position, new Vector2(2, 3));
        return speaker<T>(hotspot, name);
    }
    /// <summary>
    /// Adds the speaking component with actor_name and a child "body" Animator, then adds the tree
    /// and links it both ways: as the tree's dialog_actor and as the hotspot's dialog_tree.
    /// </summary>
    static T speaker<T>(Interactable_actor hotspot, string name) where T : Dialog_tree
    {
        talkable_actor_default_bh talker = hotspot.gameObject.AddComponent<talkable_actor_default_bh>();
        talker.actor_name = name;
        talker.body = Scenes.obj("body", hotspot.transform, Vector3.zero).AddComponent<Animator>();
        T tree = hotspot.gameObject.AddComponent<T>();
        tree.dialog_actor = talker;
        hotspot.dialog_tree = tree;
        return tree;
    }

    // the player taps the actor and "talk": Cid walks to it and the conversation starts
    static void talk_to(Component hotspot)
    {
        // Cid walks to the actor first, so the tree may take several seconds to become current.
        Session.Verb(hotspot, "talk");
        Assert.True(Host.RunUntil(() => root.current_dialog_tree != null, 10));
    }

    // the player grabs a hotspot, or uses an inventory item on it (selected as its slot's tap selects it);
    // the body's grab and end_grab clips send their events, as the host does
    static void grab(Component hotspot) { Session.Verb(hotspot, "grab"); grab_clips(); }
    static void use_item(string item, Component hotspot) { root.inventory.select_item(item); Session.Tap(hotspot); grab_clips(); }
    /// <summary>
    /// Waits for the grab trigger, then sends the two events the grab clips would send. Each
    /// trigger is reset before its event, so later waits see only new triggers.
    /// </summary>
    static void grab_clips()
    {
        Animator body = root.player_script.body;
        Assert.True(Host.RunUntil(() => body.GetBool("grab"), 10));
        body.ResetTrigger("grab");
        body.SendMessage("complete_use_animation");
        body.ResetTrigger("end_grab");
        body.SendMessage("end_use_animation");
    }

    /// <summary>
    /// Button texts are sorted so expected arrays don't depend on button order; the array is empty
    /// when no tree is current.
    /// </summary>
    static string[] choices() { return root.current_dialog_tree == null ? new string[0] : root.current_dialog_tree.btn_items.Select(b => b.display_text.text).OrderBy(s => s).ToArray(); }
    static void choose(string title)
    {
        Assert.True(Host.RunUntil(() => choices().Contains(title), 5), "no choice " + title + " in " + string.Join(",", choices()));
        // Once the title is offered, waits 0.2 seconds, then taps the collider on the button's
        // background.
        Host.Run(0.2f);
        btn_dialog_bh button = root.current_dialog_tree.btn_items.First(b => b.display_text.text == title);
        Session.Tap(button.background.GetComponent<Collider2D>());
    }
    /// <summary>
    /// Choices count as showing when a tree is current, has buttons and no one is talking.
    /// </summary>
    static bool showing_choices() { return root.current_dialog_tree != null && root.current_dialog_tree.btn_items.Count > 0 && !root.text_manager.talking; }

    // ---- conversations ----

    [Fact]
    public void talking_to_an_actor_shows_its_choices_says_each_chosen_line_and_the_exit_gives_input_back()
    {
        Session.Start();
        Session.To_first_room();
        Dialog_tree tree = null;
        // Tom is a plain Dialog_tree actor at (5, 1); the lines are registered after the room is
        // built and before the talk.
        Session.Go_to_room("talk_room", r => tree = actor<Dialog_tree>("tom", new Vector3(5, 1, 0)));
        lines("cid", "gracias tomas!", "bye rodrigo.", "bye muchi muchi muuu");
        lines("cid", "testing 1: la marta martosa martea en la arena", "byeee");

        Session.Verb(tree.GetComponent<Interactable_actor>(), "talk");
        Assert.True(Host.RunUntil(showing_choices, 10));
        // Input stays blocked while the choices are up.
        Assert.True(root.Input_blocked);
        Assert.Equal(new[] { "[byeee]", "[testing 1: la marta martosa martea en la arena]" }, choices());

        choose("[testing 1: la marta martosa martea en la arena]");
        // The testing choice gets only Cid's thanks, and both choices are offered again
        // afterwards.
        Assert.Equal(new[] { "cid: [gracias tomas!]" }, said(showing_choices));
        Assert.Equal(2, choices().Length);

        choose("[byeee]");
        // The bye choice gives one line from each side and then hands input back; two frames later
        // no dialog buttons remain.
        Assert.Equal(new[] { "cid: [bye rodrigo.]", "tom: [bye muchi muchi muuu]" }, said(input_back));
        Host.Frames(2);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<btn_dialog_bh>());
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Talks to the door three times. The first talk gives its starting dialog, the second a wrong
    /// password, and the third, once the password event is stored, opens the branch whose cutscene
    /// ends in the next title.
    /// </summary>
    [Fact]
    public void a_tree_says_its_starting_dialog_once_moves_through_levels_opens_branches_by_event_and_its_choice_starts_its_cutscene()
    {
        Session.Start();
        Session.To_first_room();
        lines("door", range("dh_door_intro_", 1, 17).Concat(range("dh_door_introb_", 1, 3)).Concat(new[] { "dh_door_wrongpass_a_1" }).ToArray());
        lines("cid", range("dh_door_1_", 1, 2).Concat(range("dh_door_passc_", 1, 7)).Concat(new[] { "dh_door_passc_end", "dh_door_2_1", "dh_door_2a3d_1",
              "dh_door_wrongpass_q_1_1", "dh_door_wrongpass_q_2_1", "dh_door_wrongpass_q_3_1" }).ToArray());
        door_dialogtree tree = null;
        Session.Go_to_room("portal_room", r =>
        {
            tree = actor<door_dialogtree>("door", new Vector3(6, 1, 0));
            tree.pathfinder_door = r.floor;
            tree.step_door = Scenes.obj("step_door", null, new Vector3(8, -1, 0));
            tree.dan_center = Scenes.obj("dan_center", null, new Vector3(-3, 0, 0));
            // The door object itself carries the Animator, the disabled goto_alpha aiming for
            // alpha 0 and the fade clip handed to the tree.
            tree.soundSource_volcontrol = tree.gameObject.AddComponent<Animator>();
            tree.alpha_script = tree.gameObject.AddComponent<goto_alpha>();
            tree.alpha_script.sp_render = new[] { tree.GetComponent<SpriteRenderer>() };
            tree.alpha_script.target_alpha = 0;
            tree.alpha_script.enabled = false;
            tree.sfx_door_fade = Scenes.clip("sfx_door_fade", 1);
        });
        Interactable_actor door = tree.GetComponent<Interactable_actor>();

        // the starting dialog, once: its level is the end
        talk_to(door);
        Assert.Equal(who_says("door", range("dh_door_intro_", 1, 17)), said(input_back));
        // The first talk records an event named after the starting dialog's first line.
        Assert.True(root.get_event("dh_door_intro_1"));

        // then the secondary start and the choices of level "none" with the one of any level
        talk_to(door);
        Assert.Equal(who_says("door", range("dh_door_introb_", 1, 3)), said(showing_choices));
        Assert.Equal(new[] { "[dh_door_1_1]", "[dh_door_2_1]", "[dh_door_2a3d_1]" }, choices());
        choose("[dh_door_1_1]");
        Assert.Equal(who_says("cid", "dh_door_1_1", "dh_door_1_2"), said(showing_choices));
        // Choosing 1_1 changes the level: 2a3d_1 of any level stays, 2_1 goes, and the three
        // wrong-password questions appear.
        Assert.Equal(new[] { "[dh_door_2a3d_1]", "[dh_door_wrongpass_q_1_1]", "[dh_door_wrongpass_q_2_1]", "[dh_door_wrongpass_q_3_1]" }, choices());
        choose("[dh_door_wrongpass_q_1_1]");
        // A wrong question gets the door's answer and ends the talk without the act3 event.
        Assert.Equal(who_says("cid", "dh_door_wrongpass_q_1_1").Concat(who_says("door", "dh_door_wrongpass_a_1")), said(input_back));
        Assert.False(root.get_event("act3"));

        // once Cid knows the password its branch opens; choosing it stores the event and the door's cutscene
        // takes Cid through to the next part
        root.add_event("cid_know_pass");
        talk_to(door);
        said(showing_choices);
        choose("[dh_door_1_1]");
        said(showing_choices);
        // The password choice is offered only now that cid_know_pass is stored.
        Assert.Contains("[dh_door_passc_1]", choices());
        choose("[dh_door_passc_1]");
        Assert.Equal(who_says("cid", "dh_door_passc_1", "dh_door_passc_2", "dh_door_passc_3", "dh_door_passc_4", "dh_door_passc_5",
                                     "dh_door_passc_6", "dh_door_passc_7", "dh_door_passc_end"), said(() => Session.Scene == "part6_title", 60));
        Assert.Equal("part6_title", Session.Scene);
        Assert.True(root.get_event("act3"));
        // The cutscene ends in part6_title with act3 stored and Cid within 0.5 of step_door.
        Assert.True(Vector3.Distance(root.player_script.transform.position, tree.step_door.transform.position) < 0.5f);
        Assert.Empty(Host.errors);
    }

    // ---- the chapters' content classes ----

    [Fact]
    public void the_mongoose_dialog_reaches_its_movie_the_wallet_falls_on_the_animation_event_and_cid_grabs_it()
    {
        Session.Start();
        Session.To_first_room();
        lines("moongose", range("diag_monggrav_intro_", 1, 4).Concat(range("diag_monggrav_introb_", 1, 2)).Concat(range("diag_monggrav_h_", 2, 5))
                          .Append("diag_monggrav_hshort_2").ToArray());
        lines("cid", "diag_monggrav_a_1", "diag_monggrav_b_1", "diag_monggrav_c_1", "diag_monggrav_d_1", "diag_monggrav_h_1",
              "diag_monggrav_hshort_1", "diag_monggrav_exit_1", "diag_monggrav_exit_2");
        Interactable_mangoose mongoose = null;
        Interactable_object wallet = null;
        Session.Go_to_room("graveyard", r =>
        {
            mongoose = Scenes.hotspot<Interactable_mangoose>("moongose", new Vector3(6, 1, 0), new Vector2(2, 3));
            mangoose_dialogTree_graveyard tree = speaker<mangoose_dialogTree_graveyard>(mongoose, "moongose");
            // The body Animator also gets the mongoose's animator scripts, which answer the
            // wallet_fall event sent below.
            tree.dialog_actor.body.gameObject.AddComponent<mangoose_animator_scripts>();
            wallet = Scenes.hotspot<Interactable_object>("wallet", new Vector3(3, -1, 0), new Vector2(1, 1));
            wallet.can_be_use = true;
            wallet.grab_id = constNames.mongoose_wallet;
            mongoose.wallet = wallet.gameObject;
        });
        // The wallet starts hidden even though it was built active.
        Assert.False(wallet.gameObject.activeSelf);
        Host.Run(0.2f); // (after the room's auto save: saving is not this test's job)
        // Both events are stored before the first talk, which then offers the h choice.
        root.add_event("pierap");
        root.add_event("cidfootprints");
        Animator body = mongoose.dialog_tree.dialog_actor.body;

        talk_to(mongoose);
        Assert.Equal(who_says("moongose", range("diag_monggrav_intro_", 1, 4)), said(showing_choices));
        Assert.Equal(new[] { "[diag_monggrav_a_1]", "[diag_monggrav_b_1]", "[diag_monggrav_c_1]", "[diag_monggrav_d_1]",
                             "[diag_monggrav_exit_1]", "[diag_monggrav_h_1]" }, choices());
        choose("[diag_monggrav_h_1]");
        // said runs until the mongoose's body gets its walk bool, which starts the movie.
        Assert.Equal(who_says("cid", "diag_monggrav_h_1").Concat(who_says("moongose", range("diag_monggrav_h_", 2, 5))),
                     said(() => body.GetBool("walk")));
        // the movie: the mongoose walks off, input stays with the conversation until its clip drops the wallet
        Assert.True(body.GetBool("walk"));
        Host.Run(1f);
        Assert.True(root.Input_blocked);
        Assert.Empty(choices());
        // Only the wallet_fall event ends the movie: input comes back, the slip event is stored
        // and the wallet shows.
        body.SendMessage("wallet_fall");
        Assert.True(Host.RunUntil(input_back, 5));
        Assert.True(root.get_event(constNames.mangoose_slips));
        Assert.True(wallet.gameObject.activeSelf);

        // Grabbing the wallet puts one in the inventory and hides the hotspot.
        grab(wallet);
        Assert.True(Host.RunUntil(input_back, 5));
        Assert.Equal(1, root.get_item(constNames.mongoose_wallet).quantity);
        Assert.False(wallet.gameObject.activeSelf);

        // "h" was once only and opened "hshort": the next talk starts with the secondary dialog
        talk_to(mongoose);
        Assert.Equal(who_says("moongose", "diag_monggrav_introb_1", "diag_monggrav_introb_2"), said(showing_choices));
        Assert.Contains("[diag_monggrav_hshort_1]", choices());
        Assert.DoesNotContain("[diag_monggrav_h_1]", choices());
        // The exit button's centre is stored before choosing it; it is tapped in the next talk to
        // skip a line.
        Vector3 exit_at = root.current_dialog_tree.btn_items.First(b => b.display_text.text == "[diag_monggrav_exit_1]").background.GetComponent<Collider2D>().bounds.center;
        choose("[diag_monggrav_exit_1]");
        Assert.Equal(who_says("cid", "diag_monggrav_exit_1", "diag_monggrav_exit_2"), said(input_back));

        // the short choice plays the movie again: the wallet Cid holds stays where it is; the last tap that
        // skips a line rests where a choice then shows
        talk_to(mongoose);
        Assert.True(Host.RunUntil(() => root.text_manager.talking, 5));
        Host.Run(0.2f);
        Host.ClickWorld(exit_at); // the first line is skipped there, the second runs out on its own
        Assert.True(Host.RunUntil(showing_choices, 15));
        // walk is reset so the wait below sees the second movie's trigger.
        body.ResetTrigger("walk");
        choose("[diag_monggrav_hshort_1]");
        Assert.Equal(who_says("cid", "diag_monggrav_hshort_1").Concat(who_says("moongose", "diag_monggrav_hshort_2")), said(() => body.GetBool("walk")));
        body.SendMessage("wallet_fall");
        Assert.True(Host.RunUntil(input_back, 5));
        // The wallet stays hidden because Cid already holds it.
        Assert.False(wallet.gameObject.activeSelf);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Follows one path through Giovanni's tree, c, then c2, then c2a, and checks the drink he
    /// serves.
    /// </summary>
    [Fact]
    public void giovanni_pours_the_drink_cid_asks_for()
    {
        Session.Start();
        Session.To_first_room();
        lines("giovani", range("diag_giovanich1_intro_", 1, 2).Concat(range("giovact2_c_", 2, 2)).Concat(range("giovact2_c2_", 2, 3))
                         .Append("giovact2_c2_drinks_resp").ToArray());
        lines("cid", "giovact2_a_1", "giovact2_b_1", "giovact2_c_1", "giovact2_c1_1", "giovact2_c2_1", "giovact2_c2a_1", "giovact2_c2b_1",
              "giovact2_c2c_1", "diag_gioch1_e_1");
        root.add_event("act2");
        // act2 and cidpaygio are stored before the room is built.
        root.add_event("cidpaygio");
        giovani_dialog_tree tree = null;
        Session.Go_to_room("bar", r =>
        {
            tree = actor<giovani_dialog_tree>("giovani", new Vector3(5, 1, 0));
            tree.sp_item = Scenes.obj("drink", tree.transform, Vector3.zero).AddComponent<SpriteRenderer>();
            tree.spr_fernet = Scenes.sprite("fernet", 8, 8);
            tree.spr_soda = Scenes.sprite("soda", 8, 8);
            // The tree's anim is the actor's body Animator.
            tree.anim = tree.dialog_actor.body;
        });

        talk_to(tree.GetComponent<Interactable_actor>());
        said(showing_choices);
        choose("[giovact2_c_1]");
        said(showing_choices);
        choose("[giovact2_c2_1]");
        said(showing_choices);
        choose("[giovact2_c2a_1]");
        said(showing_choices);
        // The fernet sprite is shown and glas_fernet is given; diet soda isn't.
        Assert.Same(tree.spr_fernet, tree.sp_item.sprite);
        Assert.NotNull(root.get_item("glas_fernet"));
        Assert.Null(root.get_item("flash_of_diet_soda"));
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Uses the hotdog card on the demons and checks that Cid says his seven lines and that control
    /// then comes back with no director left.
    /// </summary>
    [Fact]
    public void the_demons_take_the_hotdog_card_and_walk_off_the_last_step_gives_input_back_without_a_hole()
    {
        Session.Start();
        Session.To_first_room();
        lines("cid", range("cid_demons_hotdcard_", 1, 7));
        root.add_event("cidescapesbase");
        root.add_event("cidgstuff");
        // The card is in the inventory before the room, so use_item can select it.
        root.add_item("hotdog_card", 1, false);
        Interactable_tree_demons_castle_front demons = null;
        Session.Go_to_room("castle_front", r =>
        {
            demons = Scenes.hotspot<Interactable_tree_demons_castle_front>("demons", new Vector3(6, 0, 0), new Vector2(3, 3));
            // Jeff, Jessy and Steve are characters walking on the room's floor; exit_node lies to
            // the right of them.
            demons.jeff = Scenes.character("jeff", new Vector3(5, -1, 0), r.floor);
            demons.jessy = Scenes.character("jessy", new Vector3(6, -1, 0), r.floor);
            demons.steve = Scenes.character("steve", new Vector3(7, -1, 0), r.floor);
            demons.exit_node = Scenes.obj("exit_node", null, new Vector3(12, -1, 0));
        });

        use_item("hotdog_card", demons);
        Assert.Equal(who_says("cid", range("cid_demons_hotdcard_", 1, 7)), said(input_back));
        Assert.True(input_back());
        Assert.Null(root.current_cutscene_director);
        Assert.True(root.get_event("cidhotdogdemons"));
        Assert.Empty(Host.errors);
    }

    // ---- cutscenes ----

    // the intro: a director with its three steps and the point the other speaker's lines hang from
    static cutscene_director intro(Scenes.Room r)
    {
        // The "dan" object is a root object, so lines hanging from talk_center are reported as
        // dan's.
        cutscene_director director = Scenes.obj("director", null, Vector3.zero).AddComponent<cutscene_director>();
        director.step1 = Scenes.obj("step1", null, new Vector3(4, -2, 0));
        director.step2 = Scenes.obj("step2", null, new Vector3(0, -1, 0));
        director.step3 = Scenes.obj("step3", null, new Vector3(-2, -1, 0));
        director.talk_center = Scenes.obj("dan", null, new Vector3(-4, 0, 0));
        return director;
    }

    /// <summary>
    /// Entering the room starts the intro at once. The transcript must match all 29 lines and the
    /// run must end in part1_title; entering again starts nothing.
    /// </summary>
    [Fact]
    public void the_intro_starts_by_its_event_steps_by_timer_walk_and_lines_and_ends_in_the_first_title_once()
    {
        Session.Start();
        Session.To_first_room();
        lines("cid", range("intro_movie_", 1, 29));
        cutscene_director director = null;
        enter("intro_room", r => director = intro(r));
        // Entering stores cid_intro and blocks input before any line is said.
        Assert.True(root.get_event("cid_intro"));
        Assert.True(root.Input_blocked);
        List<string> said_lines = said(() => Session.Scene == "part1_title", 120);
        Assert.Equal("part1_title", Session.Scene);
        Assert.Equal(who_says("cid", range("intro_movie_", 1, 19)).Concat(who_says("dan", "intro_movie_20"))
                     .Concat(who_says("cid", range("intro_movie_", 21, 23))).Concat(who_says("dan", range("intro_movie_", 24, 26)))
                     .Concat(who_says("cid", range("intro_movie_", 27, 29))), said_lines);
        Assert.Empty(Host.errors);

        // its event is stored: back in the room it doesn't start again
        enter("intro_room", r => director = intro(r));
        // The second time, after a second no director is current, input is free and the director's
        // step_indx stays 1.
        Host.Run(1f);
        Assert.Null(root.current_cutscene_director);
        Assert.False(root.Input_blocked);
        Assert.Equal(1, director.step_indx);
    }

    /// <summary>
    /// Tapping the door starts its exit director, which waits for the animation event before
    /// leaving. In the yard, the director on the spawn point walks Cid to its step and then gives
    /// input back.
    /// </summary>
    [Fact]
    public void a_door_starts_its_exit_director_stepped_by_an_animation_event_and_the_spawn_point_starts_a_directed_walk()
    {
        Session.Start();
        Session.To_first_room();
        Interactable_object door = null;
        GameObject anim = null;
        Session.Go_to_room("hall", r =>
        {
            door = Scenes.hotspot<Interactable_object>("door", new Vector3(8, 1, 0), new Vector2(2, 3));
            door.is_door = true;
            door.door_destination = "yard";
            // The door leads to yard and names the spawn point from_hall, where the start director
            // is placed.
            door.door_start_step_name = "from_hall";
            anim = Scenes.obj("door_anim", null, new Vector3(8, -1, 0));
            anim.AddComponent<Animator>();
            anim.AddComponent<animation_continue_current_cutscene>();
            // The door animation object stays off until the exit director shows it.
            anim.SetActive(false);
            Director_generic_exit exit = Scenes.obj("exit_director", null, Vector3.zero).AddComponent<Director_generic_exit>();
            exit.obj_anim = anim;
            door.exit_director = exit;
        });
        Director_door_start start = null;
        Scenes.builders["yard"] = () => Scenes.room("yard", null, null, r =>
        {
            start = Scenes.spawn("from_hall", new Vector3(-8, -1, 0)).AddComponent<Director_door_start>();
            // Both paths of the start director use the yard's floor.
            start.path_level = start.path_movie = r.floor;
            start.obj_step = Scenes.obj("step", null, new Vector3(-3, -3, 0));
        });

        Session.Tap(door);
        Assert.True(Host.RunUntil(() => anim.activeSelf, 10));
        Assert.True(root.Input_blocked);
        // The exit director shows the animation object, blocks input and parents the player under
        // it.
        Assert.Same(anim.transform, root.player_script.transform.parent);
        Host.Run(1f);
        // Without the animation event the director waits: after a second the scene is still hall.
        Assert.Equal("hall", Session.Scene);

        anim.SendMessage("continue_cutscene");
        Assert.True(Host.RunUntil(() => Session.Scene == "yard" && start != null && root.current_cutscene_director != null, 10));
        Assert.True(root.Input_blocked);
        Assert.True(Host.RunUntil(input_back, 10));
        Assert.True(Vector3.Distance(root.player_script.transform.position, start.obj_step.transform.position) < 0.5f);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// With trapdoor_fixed stored before entry, the cutscene starts as the castle loads and runs
    /// through the lever to the basement.
    /// </summary>
    [Fact]
    public void the_trapdoor_cutscene_says_its_lines_the_lever_opens_the_trapdoor_and_cid_leaves_through_the_door()
    {
        Session.Start();
        Session.To_first_room();
        lines("cid", "movie_trapdoor_dan_castle_1", "movie_trapdoor_dan_castle_2", "movie_trapdoor_dan_castle_3");
        root.add_event("trapdoor_fixed");
        Interactable_trapdoor_lever lever = null;
        enter("castle", r =>
        {
            Cutscene_Director_release_trapdoor director = Scenes.obj("director", null, Vector3.zero).AddComponent<Cutscene_Director_release_trapdoor>();
            director.step1 = Scenes.obj("step1", null, Vector3.zero);
            director.step2 = Scenes.obj("step2", null, Vector3.zero);
            director.talk_center = Scenes.obj("dan", null, new Vector3(-4, 0, 0));
            director.exit_door = Scenes.hotspot<Interactable_object>("trapdoor", new Vector3(-6, -1, 0), new Vector2(2, 1));
            director.exit_door.is_door = true;
            // The trapdoor is a door to cid_basement, handed to the director as exit_door.
            director.exit_door.door_destination = "cid_basement";
            lever = director.lever = Scenes.hotspot<Interactable_trapdoor_lever>("lever", new Vector3(4, 1, 0), new Vector2(1, 2));
            lever.director = director;
            lever.lever_anim = lever.gameObject.AddComponent<Animator>();
            lever.trapdoor_open = Scenes.obj("trapdoor_open", null, new Vector3(-6, -1, 0));
            // The open trapdoor stays off until the lever is used.
            lever.trapdoor_open.SetActive(false);
        });
        Assert.True(root.get_event("cid_trapdoor_ready"));
        Assert.Equal(who_says("cid", "movie_trapdoor_dan_castle_1").Concat(who_says("dan", "movie_trapdoor_dan_castle_2", "movie_trapdoor_dan_castle_3")),
                     said(() => Session.Scene == "cid_basement"));
        Assert.Equal("cid_basement", Session.Scene);
        // The lever's use bool is set, and the scene change leaves player_spawn at "none".
        Assert.True(lever.lever_anim.GetBool("use"));
        Assert.Equal("none", root.player_spawn);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Grabbing the fridge makes it the current director. Each fridge_talk event from the door's
    /// clip moves its lines on, and the last one hands over the pie.
    /// </summary>
    [Fact]
    public void the_fridge_opens_on_the_grab_clip_its_door_clip_moves_the_lines_and_cid_takes_the_pie()
    {
        Session.Start();
        Session.To_first_room();
        lines("cid", "fridge_open_1", "fridge_open_2");
        Int_fridge fridge = null;
        Session.Go_to_room("kitchen", r =>
        {
            fridge = Scenes.hotspot<Int_fridge>("fridge", new Vector3(5, 1, 0), new Vector2(2, 3));
            fridge.can_be_use = true;
            fridge.disapear_when_grabed = false;
            fridge.end_use_dialog = new[] { "fridge_open_1", "fridge_open_2" };
            fridge.sfx_open = Scenes.clip("sfx_open", 1);
            fridge.sfx_close = Scenes.clip("sfx_close", 1);
            fridge.door = Scenes.obj("fridge_door", fridge.transform, Vector3.zero);
            fridge.door.AddComponent<Animator>();
            // The door's animation script points back at the fridge, so fridge_talk reaches it.
            fridge.door.AddComponent<fridge_animation_bh>()._script = fridge;
            fridge.door.SetActive(false);
        });

        grab(fridge);
        Assert.True(fridge.door.activeSelf);
        // Grabbing shows the door and makes the fridge itself the current director.
        Assert.Same(fridge, root.current_cutscene_director);
        Host.Run(0.5f);
        Assert.Equal("[fridge_open_1]", root.text_manager.txt_player.real_text);
        // Each fridge_talk moves on: the first to the second line, the second ends the lines and
        // gives input back.
        fridge.door.SendMessage("fridge_talk");
        Host.Run(0.5f);
        Assert.Equal("[fridge_open_2]", root.text_manager.txt_player.real_text);
        fridge.door.SendMessage("fridge_talk");
        Assert.True(Host.RunUntil(input_back, 5));
        Assert.Equal(1, root.get_item("walnut_pie").quantity);
        Assert.False(fridge.door.activeSelf);
        Assert.Empty(Host.errors);
    }

    // Miss J's room: her tree, the mayor's office door, and Foxy (the walking character with her hotspot and hole)
    static Dialog_missj missj_room(Scenes.Room r)
    {
        // Builds Miss J's tree with its agenda objects, the office door to mayor_office, and Foxy
        // with her hotspot, voice and hole.
        Dialog_missj tree = actor<Dialog_missj>("missj", new Vector3(2, 1, 0));
        tree.agenda_desc = Scenes.obj("agenda_desk", null, new Vector3(2, 0, 0));
        tree.agenda_floor = Scenes.obj("agenda_floor", null, new Vector3(2, -2, 0));
        tree.door = Scenes.hotspot<Interactable_mayor_office_door>("office_door", new Vector3(-8, 1, 0), new Vector2(2, 3));
        tree.door.is_door = true;
        tree.door.door_destination = "mayor_office";
        tree.sfx_open = Scenes.clip("sfx_open", 1);
        tree.sfx_close = Scenes.clip("sfx_close", 1);
        tree.foxy = Scenes.character("foxy", new Vector3(6, -1, 0), r.floor);
        tree.foxy_script = Scenes.hotspot<Interactable_foxy_mh>("foxy_spot", new Vector3(6, 0, 0), new Vector2(2, 3));
        // Parenting keeps the hotspot's world position and makes the foxy character its root, the
        // name said reports for lines hanging from the hotspot.
        tree.foxy_script.transform.SetParent(tree.foxy.transform, true);
        talkable_actor_default_bh voice = tree.foxy_script.gameObject.AddComponent<talkable_actor_default_bh>();
        voice.actor_name = "foxy";
        tree.foxy_script.foxy = tree.foxy;
        tree.foxy_script.hole = Scenes.obj("hole", null, new Vector3(6, -1, 0)).AddComponent<HoleNodeGrid>();
        // The hole starts off.
        tree.foxy_script.hole.gameObject.SetActive(false);
        tree.step_foxy = Scenes.obj("step_foxy", null, new Vector3(-8, -1, 0));
        return tree;
    }

    /// <summary>
    /// Chooses the replace line with agendamod stored. The office door then opens, Miss J runs her
    /// cutscene that brings Foxy back to her place, and Cid goes through to mayor_office.
    /// </summary>
    [Fact]
    public void miss_j_lets_cid_in_foxy_comes_out_of_the_office_and_cid_goes_through_the_mayors_door()
    {
        Session.Start();
        Session.To_first_room();
        lines("missj", range("diag_missj_intro_", 1, 2).Concat(range("diag_missj_a_replace_", 2, 10)).ToArray());
        lines("cid", "diag_missj_a_replace_1", "diag_missj_b_1", "diag_missj_c_1", "diag_missj_exit_1");
        Dialog_missj tree = null;
        Session.Go_to_room("mayor_hall", r => tree = missj_room(r));
        Host.Run(0.2f);
        // agendamod is stored 0.2 seconds after arrival, then Foxy is hidden and her place
        // remembered.
        root.add_event("agendamod");
        tree.foxy.gameObject.SetActive(false);
        Vector3 foxy_place = tree.foxy.transform.position;

        talk_to(tree.GetComponent<Interactable_actor>());
        Assert.Equal(who_says("missj", "diag_missj_intro_1", "diag_missj_intro_2"), said(showing_choices));
        Assert.Equal(new[] { "[diag_missj_a_replace_1]", "[diag_missj_b_1]", "[diag_missj_c_1]", "[diag_missj_exit_1]" }, choices());
        // The office door stays shut until the replace choice is made.
        Assert.False(tree.door.check_door());
        choose("[diag_missj_a_replace_1]");
        Assert.Equal(who_says("cid", "diag_missj_a_replace_1").Concat(who_says("missj", range("diag_missj_a_replace_", 2, 10))),
                     said(() => root.current_dialog_tree == null));
        Assert.True(tree.door.check_door());
        // When the talk ends the tree becomes the current director and input stays blocked.
        Assert.Same(tree, root.current_cutscene_director);
        Assert.True(root.Input_blocked);

        Assert.True(Host.RunUntil(() => tree.foxy.gameObject.activeSelf, 5));
        Assert.True(Host.RunUntil(() => Vector3.Distance(tree.foxy.transform.position, foxy_place) < 0.5f, 10));
        Assert.True(Host.RunUntil(() => Session.Scene == "mayor_office", 20));
        // Once in the mayor's office, Foxy's hole is on and auto_activate_hole is off.
        Assert.True(tree.foxy_script.hole.gameObject.activeSelf);
        Assert.False(tree.foxy_script.auto_activate_hole);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Shows Foxy two items in turn. The rabbit foot alone doesn't move her; the wallet starts her
    /// leaving cutscene, which frees her place.
    /// </summary>
    [Fact]
    public void shown_the_rabbit_foot_and_the_wallet_foxy_leaves_her_place_free()
    {
        Session.Start();
        Session.To_first_room();
        lines("foxy", range("foxy_item_rabitf_", 1, 4).Concat(range("foxy_item_rabitf_cantgo_", 1, 3)).Concat(range("foxy_item_wallet_", 1, 4))
                      .Concat(range("foxy_item_gorescue_", 1, 6)).ToArray());
        lines("cid", range("cid_lines_after_foxy_leaves_", 1, 3));
        Interactable_foxy_mh foxy = null;
        Session.Go_to_room("mayor_hall", r =>
        {
            foxy = missj_room(r).foxy_script;
            // The leaving cutscene is linked to Foxy's script both ways and walks her to a point
            // at (12, -1).
            foxy.leaves_cutscene = Scenes.obj("foxy_leaves", null, Vector3.zero).AddComponent<foxy_leaves_Cutscene>();
            foxy.leaves_cutscene.foxy_script = foxy;
            foxy.leaves_cutscene.foxy_leave_position = Scenes.obj("foxy_exit", null, new Vector3(12, -1, 0));
        });
        // The hole is on after the room starts, though missj_room built it off.
        Assert.True(foxy.hole.gameObject.activeSelf);
        root.add_item(constNames.rabitfoot, 1, false);
        root.add_item(constNames.mongoose_wallet, 1, false);

        use_item(constNames.rabitfoot, foxy);
        // The rabbit foot gives seven lines and stores its event, and Foxy stays.
        Assert.Equal(who_says("foxy", range("foxy_item_rabitf_", 1, 4).Concat(range("foxy_item_rabitf_cantgo_", 1, 3)).ToArray()), said(input_back));
        Assert.True(root.get_event(constNames.cid_shows_rabitfoot));
        Assert.True(foxy.gameObject.activeSelf);

        use_item(constNames.mongoose_wallet, foxy);
        Assert.Equal(who_says("foxy", range("foxy_item_wallet_", 1, 4).Concat(range("foxy_item_gorescue_", 1, 6)).ToArray())
                     .Concat(who_says("cid", range("cid_lines_after_foxy_leaves_", 1, 3))), said(input_back));
        // The wallet stores the leaving event; her hole and hotspot go off, and she ends within
        // 0.5 of the leave position.
        Assert.True(root.get_event(constNames.event_foxy_leaves));
        Assert.False(foxy.hole.gameObject.activeSelf);
        Assert.False(foxy.gameObject.activeSelf);
        Assert.True(Vector3.Distance(foxy.foxy.transform.position, foxy.leaves_cutscene.foxy_leave_position.transform.position) < 0.5f);
        Assert.Empty(Host.errors);
    }
}
