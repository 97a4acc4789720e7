// The example: starts the game from root as Unity would, goes through the splash and the main menu into
// the first room, and makes the player walk to a clicked point, printing what the game shows.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    static string scene = "", music = "", line = "";

    public static void Main(string[] args)
    {
        string data = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "cid_example");
        Directory.CreateDirectory(data);
        Scenes.Boot(data);
        Console.WriteLine("root started, save files in " + Application.persistentDataPath);
        Host.echo_log = Environment.GetEnvironmentVariable("ECHO_LOG") != null;

        run_until(() => scene == "main_menu", 30);
        run_until(() => root.screen_fader != null && !root.screen_fader.gameObject.activeSelf, 10);
        Host.Run(2f);  // the menu comes in by itself; then the player taps "new game"
        Console.WriteLine("tap: new game");
        Host.ClickWorld(GameObject.Find("btn_new_game").transform.position);
        run_until(() => scene == Scenes.first_room && root.player_script != null && !root.Input_blocked, 30);
        run_until(() => !root.screen_fader.gameObject.activeSelf, 10);

        Vector3 from = root.player_script.transform.position;
        Vector3 target = new Vector3(6, -3, 0);
        Console.WriteLine("player at " + from + ", tap the floor at " + target);
        Host.ClickWorld(target);
        run_until(() => Vector3.Distance(root.player_script.transform.position, target) < 0.5f, 10);
        Console.WriteLine("player at " + root.player_script.transform.position);
        foreach (string e in Host.errors) Console.WriteLine("error: " + e);
    }

    // runs frames, printing each scene change, text line and music change, until the condition holds
    static void run_until(Func<bool> condition, float seconds)
    {
        float end = Time.time + seconds;
        while (!condition() && Time.time < end)
        {
            Host.Frame();
            report();
        }
    }

    static void report()
    {
        string s = SceneManager.GetActiveScene().name;
        if (s != scene) { scene = s; Console.WriteLine("scene: " + s); }
        AudioClip clip = music_manager.Current_music;
        string m = clip != null ? clip.name : "";
        if (m != music) { music = m; Console.WriteLine("music: " + m); }
        if (root.text_manager != null && root.text_manager.txt_player != null)
        {
            string l = root.text_manager.txt_player.real_text;
            if (l != line) { line = l; if (l != "") Console.WriteLine("says: " + l); }
        }
    }
}
