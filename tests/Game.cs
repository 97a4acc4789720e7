// What the tests share: a fresh start of the game in its own folder, and taps where the player taps.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    // root started as Unity starts it, with its save files and PlayerPrefs in a new folder
    public static string Start(string data = null)
    {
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
        Assert.True(Host.RunUntil(() => Scene == Scenes.first_room && root.player_script != null
                                        && !root.Input_blocked && !root.screen_fader.gameObject.activeSelf, 30));
    }

    public static void Tap(Vector3 world) { Host.ClickWorld(world); }
}
