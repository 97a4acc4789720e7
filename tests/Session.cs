// What the tests share: a fresh start of the game in its own folder, and taps where the player taps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// All tests drive one game and its static state, so the assembly turns off parallel tests.
/// </summary>
public static class Session
{
    // root started as Unity starts it, with its save files and PlayerPrefs in a new folder
    public static string Start(string data = null)
    {
        // A new folder for each start unless one is passed, so tests never see each other's saves
        // or PlayerPrefs.
        data = data ?? Path.Combine(Path.GetTempPath(), "cid_tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(data);
        Scenes.Boot(data);
        return data;
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    // from the start through splash and menu into the first room, input given to the player
    public static void To_first_room()
    {
        Assert.True(Host.RunUntil(() => Scene == "main_menu", 30));
        Host.Run(2f);
        Host.ClickWorld(GameObject.Find("btn_new_game").transform.position);
        // Waits until the player exists, input is free and the fader is hidden, so the test's
        // first tap meets a room that takes input.
        Assert.True(Host.RunUntil(() => Scene == Scenes.first_room && root.player_script != null
                                        && !root.Input_blocked && !root.screen_fader.gameObject.activeSelf, 30));
    }

    public static void Tap(Vector3 world) { Host.ClickWorld(world); }

    /// <summary>
    /// The target must have a 2D collider; the tap goes to its centre.
    /// </summary>
    public static void Tap(Component target) { Host.ClickWorld(target.GetComponent<Collider2D>().bounds.center); }

    // a room of the test's own, built when the game goes there (as a door or change_scene would take it)
    public static Scenes.Room Go_to_room(string name, Action<Scenes.Room> content = null, Vector3? player_position = null)
    {
        Scenes.Room built = null;
        // The builder is registered before change_scene so the load finds it; built stays null
        // until the room really exists, which the wait checks.
        Scenes.builders[name] = () => built = Scenes.room(name, null, player_position, content);
        root.change_scene(name, true, false);
        Assert.True(Host.RunUntil(() => Scene == name && built != null && root.player_script != null && !root.Input_blocked, 30));
        // Two more frames for the room's own start code.
        Host.Frames(2);
        return built;
    }

    // tap a hotspot, then the verb menu's button for "grab", "look" or "talk", once the buttons are out
    public static void Verb(Component hotspot, string action)
    {
        Tap(hotspot);
        verb_menu menu = root.player_script.verb_menu_instance;
        Assert.True(menu.gameObject.activeSelf);
        Host.Run(0.3f);
        // Any action other than grab or look presses talk.
        Collider2D button = action == "grab" ? menu.use : action == "look" ? menu.lookAt : menu.talkTo;
        Host.ClickWorld(button.bounds.center);
    }

    // runs until the player has input again, keeping each line shown (by any actor) in order
    public static List<string> Lines(float seconds = 60)
    {
        List<string> lines = new List<string>();
        Host.RunUntil(() =>
        {
            foreach (floating_text t in new[] { root.text_manager.txt_player }.Concat(root.text_manager.txt_extra))
                if (t.real_text != "" && (lines.Count == 0 || lines[lines.Count - 1] != t.real_text)) lines.Add(t.real_text);
            // Done only when input is back, nobody is talking and no cutscene runs.
            return !root.Input_blocked && !root.text_manager.talking && root.current_cutscene_director == null;
        }, seconds);
        return lines;
    }
}
