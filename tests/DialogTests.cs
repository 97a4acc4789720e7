// Conversations (Dialog_tree and its subclasses), cutscenes (cutscene_director and its subclasses) and the
// chapters' content classes that join them, driven by taps and the host's animation events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DialogTests
{
    // ---- helpers: lines, rooms, actors, choices ----

    // the dialogue ids a test needs, said as "[id]" by the given actor
    static void lines(string actor, params string[] ids)
    {
        foreach (string id in ids) Localization_dictionary.localizedText[id] = new LocalizedString(actor, new[] { "[" + id + "]", "", "", "", "", "" });
    }
    static string[] range(string prefix, int from, int to)
    {
        return Enumerable.Range(from, to - from + 1).Select(i => prefix + i).ToArray();
    }

    // runs until done, keeping each line shown as "speaker: text" (the speaker is the object its text hangs
    // from); the player taps to skip each line once it has been read a moment
    static List<string> said(Func<bool> done, float seconds = 300)
    {
        List<string> said = new List<string>();
        float shown = 0;
        Host.RunUntil(() =>
        {
            foreach (floating_text t in new[] { root.text_manager.txt_player }.Concat(root.text_manager.txt_extra))
            {
                if (t.real_text == "" || t.center == null) continue;
                string line = t.center.transform.root.name + ": " + t.real_text;
                if (said.Count == 0 || said[said.Count - 1] != line) { said.Add(line); shown = Time.time; }
            }
            if (root.text_manager.talking && Time.time - shown > 0.2f) Host.ClickWorld(Camera.main.transform.position + new Vector3(0, 3, 0));
            return done();
        }, seconds);
        return said;
    }
    static bool input_back() { return !root.Input_blocked && !root.text_manager.talking && root.current_cutscene_director == null && root.current_dialog_tree == null; }
    static string[] who_says(string who, params string[] ids) { return ids.Select(i => who + ": [" + i + "]").ToArray(); }

    // a room of the test's own, reached without waiting for input (a cutscene may take it at once)
    static Scenes.Room enter(string name, Action<Scenes.Room> content)
    {
        Scenes.Room built = null;
        Scenes.builders[name] = () => built = Scenes.room(name, null, null, content);
        root.change_scene(name, true, false);
        Assert.True(Host.RunUntil(() => Game.Scene == name && built != null, 30));
        Host.Frames(2);
        return built;
    }

    // an actor to talk to: the hotspot, its dialog tree and the speaker registered under the name its lines give
    static T actor<T>(string name, Vector3 position) where T : Dialog_tree
    {
        Interactable_actor hotspot = Scenes.hotspot<Interactable_actor>(name, position, new Vector2(2, 3));
        return speaker<T>(hotspot, name);
    }
    static T speaker<T>(Interactable_actor hotspot, string name) where T : Dialog_tree
    {
        talkable_actor_default_bh talker = hotspot.gameObject.AddComponent<talkable_actor_default_bh>();
        talker.actor_name = name;
        talker.body = hotspot.gameObject.AddComponent<Animator>();
        T tree = hotspot.gameObject.AddComponent<T>();
        tree.dialog_actor = talker;
        hotspot.dialog_tree = tree;
        return tree;
    }

    // the player taps the actor and "talk": Cid walks to it and the conversation starts
    static void talk_to(Component hotspot)
    {
        Game.Verb(hotspot, "talk");
        Assert.True(Host.RunUntil(() => root.current_dialog_tree != null, 10));
    }

    static string[] choices() { return root.current_dialog_tree == null ? new string[0] : root.current_dialog_tree.btn_items.Select(b => b.display_text.text).OrderBy(s => s).ToArray(); }
    static void choose(string title)
    {
        Assert.True(Host.RunUntil(() => choices().Contains(title), 5), "no choice " + title + " in " + string.Join(",", choices()));
        Host.Run(0.2f);
        btn_dialog_bh button = root.current_dialog_tree.btn_items.First(b => b.display_text.text == title);
        Game.Tap(button.background.GetComponent<Collider2D>());
    }
    static bool showing_choices() { return root.current_dialog_tree != null && root.current_dialog_tree.btn_items.Count > 0 && !root.text_manager.talking; }

    // ---- conversations ----

    [Fact]
    public void talking_to_an_actor_shows_its_choices_says_each_chosen_line_and_the_exit_gives_input_back()
    {
        Game.Start();
        Game.To_first_room();
        Dialog_tree tree = null;
        Game.Go_to_room("talk_room", r => tree = actor<Dialog_tree>("tom", new Vector3(5, 1, 0)));
        lines("cid", "gracias tomas!", "bye rodrigo.", "bye muchi muchi muuu");
        lines("cid", "testing 1: la marta martosa martea en la arena", "byeee");

        Game.Verb(tree.GetComponent<Interactable_actor>(), "talk");
        Assert.True(Host.RunUntil(showing_choices, 10));
        Assert.True(root.Input_blocked);
        Assert.Equal(new[] { "[byeee]", "[testing 1: la marta martosa martea en la arena]" }, choices());

        choose("[testing 1: la marta martosa martea en la arena]");
        Assert.Equal(new[] { "cid: [gracias tomas!]" }, said(showing_choices));
        Assert.Equal(2, choices().Length);

        choose("[byeee]");
        Assert.Equal(new[] { "cid: [bye rodrigo.]", "tom: [bye muchi muchi muuu]" }, said(input_back));
        Host.Frames(2);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<btn_dialog_bh>());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void a_tree_says_its_starting_dialog_once_moves_through_levels_opens_branches_by_event_and_its_choice_starts_its_cutscene()
    {
        Game.Start();
        Game.To_first_room();
        lines("door", range("dh_door_intro_", 1, 17).Concat(range("dh_door_introb_", 1, 3)).Concat(new[] { "dh_door_wrongpass_a_1" }).ToArray());
        lines("cid", range("dh_door_1_", 1, 2).Concat(range("dh_door_passc_", 1, 7)).Concat(new[] { "dh_door_passc_end", "dh_door_2_1", "dh_door_2a3d_1",
              "dh_door_wrongpass_q_1_1", "dh_door_wrongpass_q_2_1", "dh_door_wrongpass_q_3_1" }).ToArray());
        door_dialogtree tree = null;
        Game.Go_to_room("portal_room", r =>
        {
            tree = actor<door_dialogtree>("door", new Vector3(6, 1, 0));
            tree.pathfinder_door = r.floor;
            tree.step_door = Scenes.obj("step_door", null, new Vector3(8, -1, 0));
            tree.dan_center = Scenes.obj("dan_center", null, new Vector3(-3, 0, 0));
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
        Assert.True(root.get_event("dh_door_intro_1"));

        // then the secondary start and the choices of level "none" with the one of any level
        talk_to(door);
        Assert.Equal(who_says("door", range("dh_door_introb_", 1, 3)), said(showing_choices));
        Assert.Equal(new[] { "[dh_door_1_1]", "[dh_door_2_1]", "[dh_door_2a3d_1]" }, choices());
        choose("[dh_door_1_1]");
        Assert.Equal(who_says("cid", "dh_door_1_1", "dh_door_1_2"), said(showing_choices));
        Assert.Equal(new[] { "[dh_door_2a3d_1]", "[dh_door_wrongpass_q_1_1]", "[dh_door_wrongpass_q_2_1]", "[dh_door_wrongpass_q_3_1]" }, choices());
        choose("[dh_door_wrongpass_q_1_1]");
        Assert.Equal(who_says("cid", "dh_door_wrongpass_q_1_1").Concat(who_says("door", "dh_door_wrongpass_a_1")), said(input_back));
        Assert.False(root.get_event("act3"));

        // once Cid knows the password its branch opens; choosing it stores the event and the door's cutscene
        // takes Cid through to the next part
        root.add_event("cid_know_pass");
        talk_to(door);
        said(showing_choices);
        choose("[dh_door_1_1]");
        said(showing_choices);
        Assert.Contains("[dh_door_passc_1]", choices());
        choose("[dh_door_passc_1]");
        Assert.Equal(who_says("cid", "dh_door_passc_1", "dh_door_passc_2", "dh_door_passc_3", "dh_door_passc_4", "dh_door_passc_5",
                                     "dh_door_passc_6", "dh_door_passc_7", "dh_door_passc_end"), said(() => Game.Scene == "part6_title", 60));
        Assert.True(root.get_event("act3"));
        Assert.True(Vector3.Distance(root.player_script.transform.position, tree.step_door.transform.position) < 0.5f);
        Assert.Empty(Host.errors);
    }
}
