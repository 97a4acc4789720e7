// Saving and loading games (root.save_game, auto-save, exit to the menu, the slot calls, the file's binder)
// and achievements kept on disk, unlocked by their rules and reported to the platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

/// <summary>
/// A serializable type that belongs to the tests and not to the game; the binder test writes it, a
/// list of it and a framework type into both save files, and every load must refuse them.
/// </summary>
[Serializable]
public class Foreign_save_data { public string command = "calc"; }

public class SaveTests
{
    /// <summary>
    /// Both names begin with a slash, so adding them straight to a data folder path gives a file
    /// inside that folder; the first holds the list of game slots, the second the achievements.
    /// </summary>
    const string save_file = "/drameNia_darkestVilleCastle_.gd", achievements_file = "/dramenia_DVCA.gd";

    // the program quits and starts again on the same folder; root.Start runs in the first frame
    static void restart(string data)
    {
        Host.Quit();
        // Passing the same folder lets this start read the files the earlier run wrote; with null,
        // Session.Start would make a new empty folder instead.
        Session.Start(data);
        Host.Frame();
    }

    /// <summary>
    /// Leaving through btn_gotomain must write all the first run changed, and a second run on the
    /// same folder must find it: events, item counts, variables, the player's position, the room,
    /// the time played and the slot's snapshot.
    /// </summary>
    [Fact]
    public void leaving_to_the_menu_saves_the_game_and_the_next_start_has_it_all_back()
    {
        string data = Session.Start();
        Session.To_first_room();
        root.add_event("cid_intro");
        // Items of one name stack: two romkeys and then one more must read back as a quantity of
        // 3.
        root.add_item("romkeys", 2);
        root.add_item("romkeys");
        root.add_item("hammer");
        root.AddVariable("HonoraryBiologist01");
        GameObject button = null;
        Session.Go_to_room("save_room", r =>
        {
            // The button is built inside the room's builder, so it exists once the room is
            // entered; its 1 by 1 collider at its own position is what the later tap hits.
            button = Scenes.obj("btn_gotomain", null, new Vector3(8, 4, -1));
            button.AddComponent<BoxCollider2D>().size = new Vector2(1, 1);
            button.AddComponent<btn_gotomain>();
        });
        // The tap walks the player; three seconds lets the walk end, so the position read next is
        // the one the save should hold.
        Session.Tap(new Vector3(6, -3, 0));
        Host.Run(3f);
        Vector3 position = root.player_script.transform.position;
        // Whole seconds played just before leaving; the save comes a moment later, so its
        // time_played is expected between this and one more, and the check that more than five
        // seconds passed keeps that range from being met by a count that never ran.
        int played = (int)Time.time;
        Session.Tap(button.transform.position);
        Assert.True(Host.RunUntil(() => Session.Scene == "main_menu", 10));
        Assert.Empty(Host.errors);

        restart(data);
        var game = saveload_bh.get_currentGame();
        Assert.True(root.get_event("cid_intro"));
        Assert.Equal(3, root.get_item("romkeys").quantity);
        Assert.Equal(1, root.get_item("hammer").quantity);
        Assert.True(root.IsVariable("HonoraryBiologist01"));
        Assert.False(root.IsVariable("HonoraryBiologist02"));
        Assert.Equal(position.x, game.char_position_x, 3);
        Assert.Equal(position.y, game.char_position_y, 3);
        Assert.Equal("save_room", game.pantalla_actual);
        Assert.InRange(game.time_played, played, played + 1);
        Assert.True(played > 5);
        Assert.True((DateTime.Now - game.play_date).TotalMinutes < 5);
        // A save clears the slot's pending-change flag, so the slot read back starts with none.
        Assert.False(game.get_change());
        // the menu shows the slot's snapshot, read back from the capture
        Assert.True(Host.RunUntil(() => Session.Scene == "main_menu", 30));
        Sprite[] snapshots = GameObject.Find("title").GetComponent<start_click>().snapshots;
        Assert.NotNull(snapshots[saveload_bh.current_save]);
        // The snapshot is kept at one eighth of the screen width: on a 1920 wide screen its
        // texture is 240 wide.
        Assert.Equal(Screen.width / 8, snapshots[saveload_bh.current_save].texture.width);
        // Slot 0 was never saved, so its entry stays empty.
        Assert.Null(snapshots[0]);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Auto-save on entering a room waits for two things, a change pending on the current slot and
    /// input not blocked; each case is judged by whether the save file exists.
    /// </summary>
    [Fact]
    public void entering_a_room_saves_only_with_a_change_pending_and_nothing_blocking()
    {
        string data = Session.Start();
        Session.To_first_room();
        Host.Run(0.5f);
        Assert.False(File.Exists(data + save_file));   // nothing changed yet

        root.add_event("cid_intro");
        // Registered and entered by hand because Go_to_room also waits for input to be free, and
        // here input is blocked right after arrival.
        Scenes.builders["blocked_room"] = () => Scenes.room("blocked_room");
        root.change_scene("blocked_room", true, false);
        Assert.True(Host.RunUntil(() => Session.Scene == "blocked_room"));
        Host.Frames(2);
        root.Input_blocked = true;   // as a cutscene starting in the room does
        // Half a second with input blocked: still no file, and the change stays pending for the
        // next chance.
        Host.Run(0.5f);
        Assert.False(File.Exists(data + save_file));
        Assert.True(saveload_bh.get_currentGame().get_change());

        root.Input_blocked = false;
        // The first room entered with input free and a change pending writes the slots file and a
        // snapshot named after the current slot index, then clears the pending flag.
        Session.Go_to_room("free_room");
        Host.Run(0.2f);
        Assert.True(File.Exists(data + save_file));
        Assert.True(File.Exists(data + "/snapshot_" + saveload_bh.current_save));
        Assert.False(saveload_bh.get_currentGame().get_change());
        Assert.Equal("free_room", saveload_bh.get_currentGame().pantalla_actual);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// The slot calls the menu uses, checked against the list root.Start builds: six slots, indexes
    /// 0 to 5.
    /// </summary>
    [Fact]
    public void the_slot_calls_create_select_load_save_and_delete_slots()
    {
        string data = Session.Start();
        Host.Frame();
        Assert.Equal(5, saveload_bh.current_save);   // root.Start made six slots, the last one current
        saveload_bh.start_new_game();
        saveload_bh.actualgame.add_event("cid_intro");
        // Writes the new game into slot 2, which start_game(2) must bring back after the restart.
        saveload_bh.save_game(2);

        restart(data);
        saveload_bh.start_game(2);
        Assert.True(root.get_event("cid_intro"));
        // Selecting slot 4 makes it current, and its game, which never had the event, is what root
        // answers from now.
        saveload_bh.select_file(saveload_bh.savedGames[4]);
        Assert.Equal(4, saveload_bh.current_save);
        Assert.False(root.get_event("cid_intro"));
        saveload_bh.load_game(2);
        // load_game hands out the slot object itself, so changes made through actualgame land in
        // the list.
        Assert.Same(saveload_bh.savedGames[2], saveload_bh.actualgame);
        // delete_file leaves slot 2 without its event but keeps its place: six entries remain, so
        // creating one more gives seven, with the new index 6 current.
        saveload_bh.delete_file(2);
        Assert.False(saveload_bh.savedGames[2].get_event("cid_intro"));
        saveload_bh.create_new_file();
        Assert.Equal(7, saveload_bh.savedGames.Count);
        Assert.Equal(6, saveload_bh.current_save);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// The binder on both files must refuse a type of the tests, a generic list of it and a plain
    /// framework type, leave the loaded lists as they were, and still read the game's own types.
    /// </summary>
    [Fact]
    public void the_save_files_binder_refuses_a_foreign_type_and_takes_the_games_own()
    {
        string data = Session.Start();
        Host.Frame();
        var slots = saveload_bh.savedGames;
        var achievements = saveload_bh.achievements_completed;
        int n = 0;
        // Each foreign object goes into its own numbered subfolder (0, 1, 2) of the data folder,
        // so no round reads another's files.
        foreach (object foreign in new object[] { new Foreign_save_data(), new List<Foreign_save_data> { new Foreign_save_data() }, new Version(1, 0) })
        {
            // a folder each
            Host.SetPersistentDataPath(Directory.CreateDirectory(Path.Combine(data, "" + n++)).FullName);
            write(Application.persistentDataPath + save_file, foreign);
            write(Application.persistentDataPath + achievements_file, foreign);
            // A refused file must end in SerializationException from both loaders, not in a partly
            // loaded state.
            Assert.Throws<SerializationException>(() => saveload_bh.Load());
            Assert.Throws<SerializationException>(() => root.Load_achievements());
        }
        // The same list objects after all three failures show that no loader replaced them before
        // throwing.
        Assert.Same(slots, saveload_bh.savedGames);
        Assert.Same(achievements, saveload_bh.achievements_completed);

        Host.SetPersistentDataPath(data);
        saveload_bh.get_currentGame().add_item("hammer", 2);
        saveload_bh.Save();
        saveload_bh.Load();
        // A load that succeeds does replace the slot list with a new one, and the hammer count of
        // 2 comes back through root.
        Assert.NotSame(slots, saveload_bh.savedGames);
        Assert.Equal(2, root.get_item("hammer").quantity);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Files whose game and achievements lists were written as null must load into objects that
    /// take new entries at once.
    /// </summary>
    [Fact]
    public void a_game_and_the_achievements_read_back_without_their_lists_are_given_new_ones()
    {
        string data = Session.Start();
        Host.Frame();
        Game game = new Game();
        game.saved_events = null;
        Achievements achievements = new Achievements();
        achievements.achievements = null;
        // The slots file holds a list of games, so this single game is slot 0, which load_game(0)
        // makes current.
        write(data + save_file, new List<Game> { game });
        write(data + achievements_file, achievements);
        saveload_bh.Load();
        root.Load_achievements();

        saveload_bh.load_game(0);
        saveload_bh.actualgame.add_event("cid_intro");
        Assert.True(saveload_bh.actualgame.get_event("cid_intro"));
        // Adding to achievements read back without a list must work and leave exactly that one
        // entry.
        root.add_achievement("Rogue");
        Assert.Equal(new[] { "Rogue" }, root.get_all_achievements());
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Writes any serializable object with BinaryFormatter, replacing the file; the using block
    /// closes it before a loader opens it.
    /// </summary>
    static void write(string path, object content)
    {
        using (FileStream file = File.Create(path)) new BinaryFormatter().Serialize(file, content);
    }

    // the biology book in a room, closed; its buttons turn the pages
    static BiologyBook_bh book(Scenes.Room r, out change_book_page_bh next)
    {
        GameObject go = Scenes.obj("biology_book", null, new Vector3(0, 0, -9.5f));
        BiologyBook_bh b = go.AddComponent<BiologyBook_bh>();
        b.txt_page = Scenes.text("page", go.transform, Vector3.zero);
        foreach (bool forward in new[] { true, false })
        {
            GameObject btn = Scenes.obj(forward ? "next" : "prev", go.transform, new Vector3(forward ? 5 : -5, 0, 0));
            btn.AddComponent<SpriteRenderer>().sprite = Scenes.sprite("page_button", 100, 100);
            // Added after the SpriteRenderer, the collider takes the 100 by 100 sprite's bounds,
            // and Session.Tap aims at the collider's centre.
            btn.AddComponent<BoxCollider2D>();
            change_book_page_bh page = btn.AddComponent<change_book_page_bh>();
            page.parent = b;
            page.next_page = forward;
            // Links both ways: each button reaches its book through parent, and the book holds
            // both buttons.
            if (forward) b.next = page; else b.prev = page;
        }
        // Left inactive, the book is opened by the test itself once the room is in place.
        go.SetActive(false);
        next = b.next;
        return b;
    }

    /// <summary>
    /// Turning through every page must unlock HonoraryBiologist, report it to the platform API and
    /// keep it on disk, so the next run has it unlocked and reports it again.
    /// </summary>
    [Fact]
    public void reading_every_page_of_the_biology_book_unlocks_HonoraryBiologist_kept_and_reported_again_after_a_restart()
    {
        string data = Session.Start();
        Session.To_first_room();
        BiologyBook_bh bio = null;
        change_book_page_bh next = null;
        Session.Go_to_room("library", r => bio = book(r, out next));
        SteamManager steam = root.achiev_listener.game_api;
        bio.gameObject.SetActive(true);
        Host.Frame();
        // Ten taps on the forward button from the first page; the eleventh is the one that
        // unlocks.
        for (int page = 1; page < 11; page++) Session.Tap(next);
        Assert.False(SocialManager.Instance.IsAchievement("HonoraryBiologist"));   // one page still unread
        Session.Tap(next);
        Assert.True(SocialManager.Instance.IsAchievement("HonoraryBiologist"));
        Assert.Contains("HonoraryBiologist", steam.achievements);
        Assert.Empty(Host.errors);

        restart(data);
        Assert.True(SocialManager.Instance.IsAchievement("HonoraryBiologist"));
        // The new run has its own API object, so it is read afresh.
        steam = root.achiev_listener.game_api;
        Assert.Empty(steam.achievements);
        Host.Run(1.2f);   // the listener reports the kept ones a moment after it starts
        Assert.Equal(new[] { "HonoraryBiologist" }, steam.achievements);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// After the walrus line only MedicMedic01 is set and the achievement stays locked; the foxy
    /// line completes it.
    /// </summary>
    [Fact]
    public void spoken_lines_count_towards_MedicMedic_which_unlocks_once_both_are_heard()
    {
        Session.Start();
        Session.To_first_room();
        Interactable_object walrus = null, foxy = null;
        Session.Go_to_room("medic_room", r =>
        {
            walrus = Scenes.hotspot<Interactable_object>("walrus", new Vector3(-5, 1, 0), new Vector2(2, 2));
            walrus.look_dialog = new[] { "walrus_alt_item_cafe_2" };
            foxy = Scenes.hotspot<Interactable_object>("foxy", new Vector3(5, 1, 0), new Vector2(2, 2));
            foxy.look_dialog = new[] { "foxy_pot_ready_9" };
        });
        // The lines enter the dictionary after the room is built and before any look, with only
        // the first of six entries filled, the one read at the starting language.
        Localization_dictionary.localizedText["walrus_alt_item_cafe_2"] = new LocalizedString("cid", new[] { "Drink this.", "", "", "", "", "" });
        Localization_dictionary.localizedText["foxy_pot_ready_9"] = new LocalizedString("cid", new[] { "It's ready.", "", "", "", "", "" });
        Session.Verb(walrus, "look");
        Assert.Equal(new[] { "Drink this." }, Session.Lines());
        Assert.True(root.IsVariable("MedicMedic01"));
        Assert.False(SocialManager.Instance.IsAchievement("MedicMedic"));
        Session.Verb(foxy, "look");
        Assert.Equal(new[] { "It's ready." }, Session.Lines());
        Assert.True(SocialManager.Instance.IsAchievement("MedicMedic"));
        Assert.Contains("MedicMedic", root.achiev_listener.game_api.achievements);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Unlocking twice must neither report twice nor store a duplicate.
    /// </summary>
    [Fact]
    public void an_achievement_is_unlocked_once()
    {
        Session.Start();
        Session.To_first_room();
        SteamManager steam = root.achiev_listener.game_api;
        SocialManager.Instance.UnlockingAchievement("Rogue");
        Assert.True(SocialManager.Instance.IsAchievement("Rogue"));
        Assert.Equal(new[] { "Rogue" }, steam.achievements);

        // Emptying the API's list makes any second report visible.
        steam.clear_achiev();
        SocialManager.Instance.UnlockingAchievement("Rogue");
        Assert.Empty(steam.achievements);   // not reported again
        Assert.Single(Host.log.FindAll(l => l == "Rogue"));   // root.add_achievement ran once
        Assert.Equal(new[] { "Rogue" }, root.get_all_achievements());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void an_achievement_on_start_and_the_test_objects_talk_add_theirs()
    {
        Session.Start();
        Session.To_first_room();
        Interactable_achievement_test tester = null;
        Session.Go_to_room("achievements_room", r =>
        {
            // One on-start object names EndPrelude and one names nothing; the exact list
            // afterwards shows the nameless one adds no entry and raises no error.
            Scenes.obj("on_start", null, Vector3.zero).AddComponent<achievement_on_start>().achievement_name = "EndPrelude";
            Scenes.obj("on_start_none", null, Vector3.zero).AddComponent<achievement_on_start>();
            tester = Scenes.hotspot<Interactable_achievement_test>("tester", new Vector3(5, 1, 0), new Vector2(2, 2));
        });
        Assert.Equal(new[] { "EndPrelude" }, root.get_all_achievements());
        Session.Verb(tester, "talk");
        // Talking sends the player walking to the tester first, so the wait allows ten seconds;
        // entries keep unlock order in both lists.
        Assert.True(Host.RunUntil(() => root.get_all_achievements().Length == 2, 10));   // once the player has walked there
        Assert.Equal(new[] { "EndPrelude", "test_achiev_stat_20" }, root.get_all_achievements());
        Assert.Equal(new[] { "EndPrelude", "test_achiev_stat_20" }, root.achiev_listener.game_api.achievements);
        Assert.Empty(Host.errors);
    }
}
