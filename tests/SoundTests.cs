// Sound: the music each scene picks, effects and ambience, the voices of the spoken lines, the voice-check screen.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests
{
    /// <summary>
    /// Read again on each access from music_manager.Instance's object, so every check below looks
    /// at the one source that keeps the music going across scenes.
    /// </summary>
    static AudioSource music { get { return music_manager.Instance.GetComponent<AudioSource>(); } }

    /// <summary>
    /// Collects the AudioSource of each active object with the tag; effects and voices play on
    /// objects made at run time, so they are found this way rather than through a field.
    /// </summary>
    static AudioSource[] sources(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Select(g => g.GetComponent<AudioSource>()).ToArray();
    }

    [Fact]
    public void each_scene_plays_the_music_it_picks_and_keeps_a_clip_shared_across_scenes()
    {
        Session.Start();
        Assert.True(Host.RunUntil(() => Session.Scene == "splash_copyright", 10));
        // One frame after the splash is reached, the music source is expected to hold no clip at
        // all.
        Host.Frame();
        Assert.Null(music.clip);
        Assert.True(Host.RunUntil(() => Session.Scene == "main_menu", 10));
        Assert.Equal("music_main_menu", music.clip.name); // the menu's own start, not select_music

        Session.To_first_room();
        Assert.Equal("music_main", music.clip.name);
        Assert.True(music.loop && music.isPlaying);
        Assert.Equal(0.35f, music.volume);

        Session.Go_to_room("library");
        Assert.Equal("music_cript", music.clip.name);
        // Time.time minus the playback position is when the clip began: at Time.time 12 with
        // music.time 3 it is 9, and it stays 9 only if the clip plays on across the move, since a
        // restart resets music.time.
        float started = Time.time - music.time;
        Session.Go_to_room("graveyard");
        Assert.Equal("music_cript", music.clip.name);
        Assert.Equal(started, Time.time - music.time, 2); // the same clip goes on, not started again

        Session.Go_to_room("part1_title");
        Assert.Equal("music_title", music.clip.name);
        Assert.False(music.loop);

        // a scene that keeps its own music: select_music holds off and the room's change_music plays it
        root.prevent_music_change = true;
        // A clip made here, so Assert.Same passes only if the one given to the room's change_music
        // is the one the music source plays.
        AudioClip theme = Scenes.clip("theme", 60);
        Session.Go_to_room("beach", r => Scenes.obj("music", null, Vector3.zero).AddComponent<change_music>().new_music = theme);
        Assert.Same(theme, music.clip);
        Assert.True(music.loop);
        root.prevent_music_change = false;

        // a cutscene switches to its theme at its step
        root.add_event("act2");
        Session.Go_to_room("castle_door", r =>
        {
            // Built in the room callback so it exists when the room starts, with no actors to
            // enable, a step point at (2, -2) and a bare Animator.
            cutscene_vigo_door cut = Scenes.obj("cutscene", null, Vector3.zero).AddComponent<cutscene_vigo_door>();
            cut.EVENT_NAME = "vigo_door";
            cut.movie_actors_enabler = new GameObject[0];
            cut.step1 = Scenes.obj("step1", null, new Vector3(2, -2, 0));
            cut.vigo_anim = Scenes.obj("vigo", null, Vector3.zero).AddComponent<Animator>();
        });
        Assert.Equal("music_main_act2", music.clip.name);
        Assert.True(Host.RunUntil(() => music.clip.name == "music_basement", 20));
        // Each test ends by requiring Host.errors to be empty, so an error recorded during the run
        // fails it even when the other assertions pass.
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// A looping 10-second clip plus a set_ambience_sound whose flags pick its kind; with no flag
    /// it is plain ambience, as wind checks below.
    /// </summary>
    static set_ambience_sound ambience(string name, bool fx = false, bool music = false, bool voice = false)
    {
        GameObject go = Scenes.obj(name, null, Vector3.zero);
        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = Scenes.clip(name, 10);
        source.loop = true;
        set_ambience_sound a = go.AddComponent<set_ambience_sound>();
        a.FX = fx; a.music = music; a.voice = voice;
        return a;
    }

    [Fact]
    public void effects_play_on_a_passing_source_and_ambience_sources_take_their_kind_and_volume()
    {
        Session.Start();
        Session.To_first_room();
        music_manager.set_fx_volume(0.8f);
        set_ambience_sound wind = null, drip = null, song = null, whisper = null;
        AudioClip door = Scenes.clip("door", 0.5f);
        Session.Go_to_room("test_room", r =>
        {
            wind = ambience("wind");
            drip = ambience("drip", fx: true);
            song = ambience("song", music: true);
            whisper = ambience("whisper", voice: true);
            Scenes.obj("door", null, Vector3.zero).AddComponent<play_sound_on_start>().audio_clip = door;
        });

        // No flag gives ambience_sound, FX gives fx_sound and voice gives voice_sound, while a
        // music-kind source is expected to stay Untagged.
        Assert.Equal(new[] { "ambience_sound", "fx_sound", "Untagged", "voice_sound" }, new[] { wind.tag, drip.tag, song.tag, whisper.tag });
        Assert.Equal(new[] { 0.5f, 0.8f, 0.35f, 0.5f }, new[] { wind, drip, song, whisper }.Select(a => a.sound_source.volume));
        Assert.True(wind.sound_source.isPlaying);

        // the door's sound went on a source of its own, tagged as an effect, gone after the clip
        AudioSource played = sources("fx_sound").Single(a => a.clip == door);
        Assert.Equal("TempAudio", played.name);
        Assert.Equal(0.8f, played.volume);
        // 0.6 is just past the 0.5-second door clip, by which time its source must be gone.
        Host.Run(0.6f);
        // Checked with == because a destroyed Unity object is still a C# reference; only Unity's
        // overloaded equality reports it as null.
        Assert.True(played == null);
        Assert.Single(sources("fx_sound"));

        // the volumes set later reach the sources of their kind only
        music_manager.set_ambience_volume(0.2f);
        music_manager.set_mute_fx(true);
        // The ambience volume reaches wind alone and the mute drops drip to 0, while song and
        // whisper keep the volumes they had.
        Assert.Equal(new[] { 0.2f, 0f, 0.35f, 0.5f }, new[] { wind, drip, song, whisper }.Select(a => a.sound_source.volume));
        // play_sound loads by resource path, so the bell is registered first; a sound started
        // while effects are muted must start at 0.
        Host.RegisterResource("sounds/bell", Scenes.clip("bell", 1));
        music_manager.play_sound("sounds/bell");
        Assert.Equal(0f, sources("fx_sound").Single(a => a.clip.name == "bell").volume);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// The chest is captured inside the room callback, placed at (3, 1) with a 2 by 2 area, and
    /// returned once the room is entered.
    /// </summary>
    static Interactable_object look_room(string name)
    {
        Interactable_object chest = null;
        Session.Go_to_room(name, r =>
        {
            chest = Scenes.hotspot<Interactable_object>("chest", new Vector3(3, 1, 0), new Vector2(2, 2));
            chest.look_dialog = new[] { "vo_1", "vo_2" };
        });
        return chest;
    }

    /// <summary>
    /// The live voice source or null; the null filter skips an object still tagged voice_sound
    /// after its AudioSource was removed, as the tap test expects, and SingleOrDefault fails if two
    /// voices play at once.
    /// </summary>
    static AudioSource voice { get { return sources("voice_sound").SingleOrDefault(a => a != null); } }

    // looks at the chest; the time from the first line being said to the second, and the first line's voice
    static float first_line(Interactable_object chest, out AudioSource played)
    {
        Session.Verb(chest, "look");
        // line() stores 'first line.' in lower case, so matching 'First line.' also checks that
        // the shown text starts with a capital.
        Assert.True(Host.RunUntil(() => root.text_manager.txt_player.real_text == "First line."));
        played = voice;
        // Taken once the first line shows, so the returned span is how long that line stays up;
        // callers compare it with the clip length.
        float said = Time.time;
        Assert.True(Host.RunUntil(() => root.text_manager.txt_player.real_text == "Second line."));
        return Time.time - said;
    }

    [Fact]
    public void each_line_says_its_voice_from_the_chosen_folder_for_the_clip_length()
    {
        Session.Start();
        // en and ru share the name vo_1, so Assert.Same and their lengths of 2 and 3 seconds are
        // what tell the two folders apart.
        AudioClip en = Scenes.clip("vo_1", 2f), ru = Scenes.clip("vo_1", 3f), cat = Scenes.clip("cat", 1f);
        Host.RegisterResource("voice/vo_1", en);
        Host.RegisterResource("russian/vo_1", ru);
        Host.RegisterResource("cat_voice/cat_0", cat);
        Host.RegisterResource("cat_voice/cat_1", cat);
        Session.To_first_room();
        line("vo_1", "cid", "first line."); line("vo_2", "cid", "second line.");
        music_manager.set_voice_volume(0.7f);

        AudioSource played;
        Interactable_object chest = look_room("test_room");
        Assert.InRange(first_line(chest, out played), 2f, 2.2f);
        Assert.Same(en, played.clip);
        Assert.Equal(0.7f, played.volume);
        float said = Time.time;
        Assert.True(Host.RunUntil(() => !root.Input_blocked));
        Assert.InRange(Time.time - said, 5f, 5.2f); // no clip: the line's own time

        // another voice folder: the buffer was cleaned with the scene, the line takes the new clip and its length
        root.change_voice_language(1);
        chest = look_room("test_room_2");
        Assert.InRange(first_line(chest, out played), 3f, 3.2f);
        Assert.Same(ru, played.clip);
        Assert.True(Host.RunUntil(() => !root.Input_blocked));

        // cat mode: a meow shown and heard instead, for the meow's length
        root.cat_mode = true;
        Assert.InRange(first_line(chest, out played), 1f, 1.2f);
        Assert.Same(cat, played.clip);
        Assert.Contains(root.text_manager.txt_player.GetComponent<Text>().text, constNames.cat_texts);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void a_tap_while_a_voiced_line_is_said_cuts_its_voice_and_goes_on_to_the_next_line()
    {
        Session.Start();
        Session.To_first_room();
        line("vo_1", "cid", "first line."); line("vo_2", "cid", "second line.");
        // 4 seconds long, so the line is still being voiced when the tap comes.
        Host.RegisterResource("voice/vo_1", Scenes.clip("vo_1", 4f));
        Interactable_object chest = look_room("test_room");
        Session.Verb(chest, "look");
        Assert.True(Host.RunUntil(() => root.text_manager.txt_player.real_text == "First line." && voice != null));
        // The GameObject is kept, not the AudioSource, so the check after the tap can see the
        // source removed from it.
        GameObject source = voice.gameObject;
        Session.Tap(new Vector3(-6, -3, 0));
        Assert.Null(source.GetComponent<AudioSource>());
        // 0.2 is far below the 4-second clip, so the second line must follow from the tap, not
        // from the clip ending.
        Assert.True(Host.RunUntil(() => root.text_manager.txt_player.real_text == "Second line.", 0.2f));
        Assert.Empty(Host.errors);
    }

    static void line(string id, string actor, string text)
    {
        // The text goes in the first of six slots with the rest empty; the indexer replaces any
        // earlier entry with the same id.
        Localization_dictionary.localizedText[id] = new LocalizedString(actor, new[] { text, "", "", "", "", "" });
    }

    [Fact]
    public void the_voice_check_screen_browses_the_lines_plays_their_voice_and_lists_the_missing_ones()
    {
        Session.Start();
        Session.To_first_room();
        line("vc_1", "cid", "hello."); line("vc_2", "bob", "hi."); line("vc_3", "cid", "bye."); line("vc_4", "bob", "later.");
        AudioClip hi = Scenes.clip("vc_2", 1f);
        Host.RegisterResource("voice/vc_1", Scenes.clip("vc_1", 1f));
        Host.RegisterResource("voice/vc_2", hi);

        // the screen's scene: its texts, the search and actor fields and the manager the buttons call
        voice_check_manager check = null;
        // Registered as the builder for dialog_check so change_scene builds this canvas; check is
        // captured when it runs.
        Scenes.builders["dialog_check"] = () =>
        {
            Scenes.camera(new Vector3(0, 0, -10));
            GameObject ui = Scenes.obj("canvas", null, Vector3.zero);
            ui.AddComponent<Canvas>();
            check = ui.AddComponent<voice_check_manager>();
            check.txt_loc_string = Scenes.text("txt_loc_string", ui.transform, Vector3.zero);
            check.txt_missing = Scenes.text("txt_missing", ui.transform, Vector3.zero);
            check.txt_nr_missing = Scenes.text("txt_nr_missing", ui.transform, Vector3.zero);
            check.txt_result_missing_list = Scenes.text("txt_result_missing_list", ui.transform, Vector3.zero);
            check.txt_search = Scenes.obj("txt_search", ui.transform, Vector3.zero).AddComponent<InputField>();
            check.txt_filter = Scenes.obj("txt_filter", ui.transform, Vector3.zero).AddComponent<InputField>();
        };
        root.change_scene("dialog_check", true, false);
        Assert.True(Host.RunUntil(() => Session.Scene == "dialog_check" && check != null && check.txt_loc_string.text != ""));
        string first = Localization_dictionary.localizedText.Keys.First();
        // The screen opens on the dictionary's first key, shown as (id)actor: text.
        Assert.Equal("(" + first + ")cid: " + root.get_localized_text(first), check.txt_loc_string.text);
        Assert.Equal("music_main", music.clip.name); // no music of its own

        check.txt_search.text = "vc_1";
        check.search_voice();
        Assert.Equal("(vc_1)cid: Hello.", check.txt_loc_string.text);
        check.next_entry();
        Assert.Equal("(vc_2)bob: Hi.", check.txt_loc_string.text);
        check.prev_entry();
        Assert.Equal("vc_1", check.id_selected);

        // by actor: the next of bob's lines, skipping the others
        check.txt_filter.text = "bob";
        // With the bob filter, the first step from vc_1 lands on vc_2 and the second skips cid's
        // vc_3 to reach vc_4.
        check.next_entry();
        check.next_entry();
        Assert.Equal("(vc_4)bob: Later.", check.txt_loc_string.text);
        check.prev_entry();
        Assert.Equal("vc_2", check.id_selected);
        check.load_ogg();
        Assert.Same(hi, voice.clip);
        Assert.True(voice.isPlaying);

        check.txt_result_missing_list.text = "old";
        // The bob filter still holds, so only bob's lines count: vc_2 has a clip and vc_4 has
        // none, giving 1 and a single id#actor#text line; the old list text is replaced, not added
        // to.
        check.check_missing_ogg();
        Assert.Equal("1", check.txt_nr_missing.text);
        Assert.Equal("vc_4#bob#Later.\n", check.txt_result_missing_list.text);
        Assert.Empty(Host.errors);
    }
}
