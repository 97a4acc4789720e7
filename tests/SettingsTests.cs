// The options screen: language, subtitles, sound, video, each clicked as the player clicks it and kept
// across a new start of the game.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Options buttons are built in a room of the test's own and clicked through Session.Tap; each test
/// starts in a fresh data folder unless it passes the folder of an earlier run.
/// </summary>
public class SettingsTests
{
    // the options screen, built in a room of the test's own
    class Options
    {
        /// <summary>
        /// Both language buttons are one type; the voice one differs only by change_voice.
        /// </summary>
        public btn_change_language text_lang, voice_lang;
        public options_flag_selector text_flag, voice_flag;
        /// <summary>
        /// One flag per language entry, as LocalizedString holds six; a flag selector shows the
        /// sprite at the current index.
        /// </summary>
        public Sprite[] flags = new Sprite[6];
        public Text label, english_label;
        public btn_subtitles_on_off subtitles;
        public save_player_prefs save;
        /// <summary>
        /// The four bars are change_music_volume or subclasses of it, as bar&lt;T&gt; requires, so
        /// one drag helper serves all.
        /// </summary>
        public change_music_volume music, fx, voice, ambience;
        public btn_mute mute_music, mute_fx, mute_voice, mute_ambience;
        /// <summary>
        /// There is no music source here: the music volume is read from music_manager's own
        /// AudioSource.
        /// </summary>
        public AudioSource fx_source, voice_source, ambience_source;
        public btn_vsync_on_off vsync;
        public btn_change_resolution resolution;
        public btn_apply_video_settings apply;
        public Text resolution_text;
        public btn_fullscreen fullscreen;
        /// <summary>
        /// A hotspot to look at, so subtitles are checked on a spoken line.
        /// </summary>
        public Interactable_object chest;
    }

    /// <summary>
    /// A clickable button: a 0.8 by 0.8 collider at z -1 and the component under test, which is
    /// returned.
    /// </summary>
    static T button<T>(string name, float x, float y) where T : Component
    {
        GameObject go = Scenes.obj(name, null, new Vector3(x, y, -1));
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// An empty child; the buttons switch it on and off, and the tests read its activeSelf as the
    /// state shown.
    /// </summary>
    static GameObject indicator(Component button)
    {
        return Scenes.obj("indicator", button.transform, Vector3.zero);
    }

    // a volume bar: the script and its collider on the slot, the bar (3 units wide at full volume) from its left end
    static T bar<T>(string name, float left, float y) where T : change_music_volume
    {
        // The slot's centre is left plus 1.5, so its 3 wide collider spans from left to left plus
        // 3; the bar child sits at the left end and its x scale is the volume, 1 covering the
        // whole slot.
        GameObject go = Scenes.obj(name, null, new Vector3(left + 1.5f, y, -1));
        go.AddComponent<BoxCollider2D>().size = new Vector2(3, 0.5f);
        T script = go.AddComponent<T>();
        GameObject b = Scenes.obj("bar", go.transform, new Vector3(-1.5f, 0, 0));
        b.AddComponent<SpriteRenderer>().sprite = Scenes.sprite(name, 300, 50);
        script.bar = b.transform;
        return script;
    }

    static AudioSource source(string name, bool fx, bool voice)
    {
        GameObject go = Scenes.obj(name, null, Vector3.zero);
        AudioSource a = go.AddComponent<AudioSource>();
        // The flags pick the category the source follows: FX for effects, voice for voices,
        // neither for ambience, as the three sources are used below.
        set_ambience_sound s = go.AddComponent<set_ambience_sound>();
        s.FX = fx; s.voice = voice;
        return a;
    }

    static Options Open_options()
    {
        Options o = new Options();
        // All is built in the room's builder, so it exists when the room loads; the second run
        // afterwards lets the scripts start and show the stored values.
        Session.Go_to_room("options_room", r =>
        {
            for (int i = 0; i < 6; i++) o.flags[i] = Scenes.sprite("flag_" + i, 64, 64);
            o.text_lang = button<btn_change_language>("btn_text_language", -6, 2);
            // next_language true steps forward through the languages, wrapping after the last.
            o.text_lang.next_language = true;
            o.voice_lang = button<btn_change_language>("btn_voice_language", -4, 2);
            o.voice_lang.next_language = true; o.voice_lang.change_voice = true;
            o.text_flag = flag(o.text_lang, o.flags, true);
            o.voice_flag = flag(o.voice_lang, o.flags, false);
            o.label = Scenes.text("label", null, new Vector3(-6, 3, 0));
            // The text for test_lang_label is set by Start_in_options before this room is built;
            // the second label uses an existing id to show the English fallback.
            o.label.gameObject.AddComponent<localize_text>().localization_id = "test_lang_label";
            o.english_label = Scenes.text("english_label", null, new Vector3(-4, 3, 0));
            o.english_label.gameObject.AddComponent<localize_text>().localization_id = "lookat";
            o.subtitles = button<btn_subtitles_on_off>("btn_subtitles", -2, 2);
            o.subtitles.indicator = indicator(o.subtitles);
            o.save = button<save_player_prefs>("btn_save_prefs", 0, 2);

            o.vsync = button<btn_vsync_on_off>("btn_vsync", 2, 2);
            o.vsync.indicator = indicator(o.vsync);
            o.resolution = button<btn_change_resolution>("btn_resolution", 4, 2);
            o.resolution_text = o.resolution.show_ress_txt = Scenes.text("resolution_text", null, new Vector3(4, 3, 0));
            o.apply = button<btn_apply_video_settings>("btn_apply", 6, 2);
            o.apply._script_change_color = o.apply.gameObject.AddComponent<btn_mouse_over_color>();
            o.apply._script_change_color._main_text = Scenes.text("apply_text", o.apply.transform, Vector3.zero);
            // The resolution button shows apply once a new resolution is picked; apply starts
            // hidden and hides itself again when used.
            o.resolution.btn_apply_resolution = o.apply.gameObject;
            o.apply.gameObject.SetActive(false);
            o.fullscreen = button<btn_fullscreen>("btn_fullscreen", -6, 0.5f);
            o.fullscreen.indicator = indicator(o.fullscreen);

            o.mute_music = button<btn_mute>("btn_mute_music", -4, 0.5f);
            // The fx, voice and ambience mutes are subclasses of btn_mute, held in btn_mute fields
            // so one loop gives each its indicator.
            o.mute_fx = button<btn_mute_fx>("btn_mute_fx", -2, 0.5f);
            o.mute_voice = button<btn_mute_voice>("btn_mute_voice", 0, 0.5f);
            o.mute_ambience = button<btn_mute_ambience>("btn_mute_ambience", 2, 0.5f);
            foreach (btn_mute m in new[] { o.mute_music, o.mute_fx, o.mute_voice, o.mute_ambience }) m.indicator = indicator(m);
            o.music = bar<change_music_volume>("music_bar", -8, 4);
            o.fx = bar<change_fx_heredado>("fx_bar", -4, 4);
            o.voice = bar<change_voice_volume>("voice_bar", 0, 4);
            o.ambience = bar<change_ambience_volume>("ambience_bar", 4, 4);
            o.fx_source = source("fx_source", true, false);
            o.voice_source = source("voice_source", false, true);
            o.ambience_source = source("ambience_source", false, false);

            o.chest = Scenes.hotspot<Interactable_object>("chest", new Vector3(6, -1, 0), new Vector2(1.5f, 1.5f));
            // Looking at the chest makes the player say a line, which the subtitles test expects
            // as "Nothing special.".
            o.chest.look_dialog = new[] { "cant_look" };
        });
        Host.Run(1f);
        return o;
    }

    static options_flag_selector flag(Component button, Sprite[] flags, bool text)
    {
        // The flag sits just under its button and starts on the first sprite; text_flag chooses
        // whether it follows the text or the voice language.
        GameObject go = Scenes.obj("flag", button.transform, new Vector3(0, -0.6f, 0));
        go.AddComponent<SpriteRenderer>().sprite = flags[0];
        options_flag_selector f = go.AddComponent<options_flag_selector>();
        f.flags = flags; f.text_flag = text;
        return f;
    }

    static void click(Component button) { Session.Tap(button); }

    // press on the bar at one point, drag to another, let go
    static void drag(change_music_volume slider, float to_x)
    {
        // Presses at the slot's centre, moves along the same height to to_x, then releases, one
        // frame each, so the bar sees press, drag and release apart.
        Vector3 p = slider.transform.position;
        Host.SetMousePosition(Scenes.screen_point(p));
        Host.SetMouseButton(0, true); Host.Frame();
        Host.SetMousePosition(Scenes.screen_point(new Vector3(to_x, p.y, 0))); Host.Frame();
        Host.SetMouseButton(0, false); Host.Frame();
    }

    /// <summary>
    /// Kept so a test can start again on its first run's folder; tests run one at a time
    /// (Session.cs disables parallel runs), so one field serves them in turn.
    /// </summary>
    static string data;

    static Options Start_in_options(string folder = null)
    {
        data = Session.Start(folder);
        Session.To_first_room();
        // Only entries 0 and 1 are filled; at language 2 the empty entry falls back to the English
        // one, so the label reads One again.
        Localization_dictionary.localizedText["test_lang_label"] = new LocalizedString("cid", new[] { "One", "Uno", "", "", "", "" });
        return Open_options();
    }

    /// <summary>
    /// The language, voice and subtitle buttons must change root, labels, flags and PlayerPrefs
    /// together; with subtitles off, spoken lines stay off screen but the inventory's label does
    /// not.
    /// </summary>
    [Fact]
    public void language_buttons_cycle_texts_flags_and_voices_and_subtitles_hide_lines_but_not_labels()
    {
        Options o = Start_in_options();
        Assert.Equal("One", o.label.text);

        click(o.text_lang);
        Assert.Equal(1, root.language_selected);
        Assert.Equal("Uno", o.label.text);
        Assert.Equal("Look at", o.english_label.text);  // an empty text falls back to English
        // The flag sprite follows a frame later, so one frame runs before it is checked.
        Host.Frame();
        Assert.Same(o.flags[1], o.text_flag.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(1, PlayerPrefs.GetInt("text_language"));
        click(o.text_lang);
        Assert.Equal(2, root.language_selected);
        Assert.Equal("One", o.label.text);
        Host.Frame();
        Assert.Same(o.flags[2], o.text_flag.GetComponent<SpriteRenderer>().sprite);

        click(o.voice_lang);
        // Voice language 1 reads from the russian/ folder; a second click wraps to voice/ and
        // stores 0.
        Assert.Equal("russian/", music_manager.get_voice_path());
        Host.Frame();
        Assert.Same(o.flags[1], o.voice_flag.GetComponent<SpriteRenderer>().sprite);
        click(o.voice_lang);  // two voice languages: back to the first
        Assert.Equal("voice/", music_manager.get_voice_path());
        Assert.Equal(0, PlayerPrefs.GetInt("voice_language", -1));

        click(o.subtitles);
        Assert.False(root.subtitles_on);
        Assert.False(o.subtitles.indicator.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("subtitles", -1));
        Session.Verb(o.chest, "look");
        // With subtitles off the line still runs in real_text while the text on screen stays
        // empty.
        Assert.True(Host.RunUntil(() => root.text_manager.txt_player.real_text == "Nothing special.", 10));
        Assert.Equal("", root.text_manager.txt_player.Text);
        // Lets the look end so input is free before the next step.
        Session.Lines();
        root.add_item("soap", 1, false);  // the inventory's label over its item is still shown
        item_inventory_bh slot = Object.FindObjectOfType<item_inventory_bh>();
        // Hovering the item slot for one frame fills the mouse label.
        Host.SetMousePosition(Scenes.screen_point(slot.GetComponent<Collider2D>().bounds.center)); Host.Frame();
        Assert.Equal("Soap", root.text_manager.txt_mouse.Text);

        click(o.subtitles);
        Assert.True(root.subtitles_on);
        Assert.True(o.subtitles.indicator.activeSelf);
        Session.Verb(o.chest, "look");
        Assert.True(Host.RunUntil(() => root.text_manager.txt_player.Text == "Nothing special.", 10));
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Each bar sets its category from where the drag ends, clamped to 0 and 1, and each mute
    /// zeroes its sources but keeps the volume under it. Example: the music bar spans -8 to -5, so
    /// ending at -7 gives 1 of 3 units, a third.
    /// </summary>
    [Fact]
    public void volume_bars_and_mute_buttons_set_each_category_and_its_sources()
    {
        Options o = Start_in_options();
        AudioSource music = music_manager.Instance.GetComponent<AudioSource>();
        Assert.Equal(0.35f, o.music.bar.localScale.x, 3);  // the bar starts at the volume held

        drag(o.music, -7f);  // a third of the bar
        Assert.Equal(1f / 3, music_manager.get_music_volume(), 2);
        Assert.Equal(1f / 3, music.volume, 2);
        drag(o.music, -5.5f);
        Assert.Equal(5f / 6, music.volume, 2);
        // The fx bar spans -4 to -1: -3.25 is 0.75 in, a quarter, and 0 lies past the end, so
        // full.
        drag(o.fx, -3.25f);
        Assert.Equal(0.25f, o.fx_source.volume, 2);
        drag(o.fx, 0f);  // past the end: full
        Assert.Equal(1f, o.fx_source.volume, 2);
        // The voice bar spans 0 to 3, so 1.5 is half; the ambience bar spans 4 to 7, so 3 lies
        // before it (silent) and 6.4 is 2.4 of 3, that is 0.8.
        drag(o.voice, 1.5f);
        Assert.Equal(0.5f, o.voice_source.volume, 2);
        drag(o.ambience, 3f);  // before the start: silent
        Assert.Equal(0f, o.ambience_source.volume, 2);
        drag(o.ambience, 6.4f);
        Assert.Equal(0.8f, o.ambience_source.volume, 2);
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("ambience_volume"), 2);

        click(o.mute_music); click(o.mute_fx); click(o.mute_voice); click(o.mute_ambience);
        Assert.Equal(new[] { 0f, 0f, 0f, 0f }, new[] { music.volume, o.fx_source.volume, o.voice_source.volume, o.ambience_source.volume });
        Assert.True(o.mute_music.indicator.activeSelf && o.mute_fx.indicator.activeSelf && o.mute_voice.indicator.activeSelf && o.mute_ambience.indicator.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("mute_voice"));
        Assert.Equal(0.5f, music_manager.get_voice_volume(true));  // the volume is kept under the mute

        click(o.mute_music); click(o.mute_fx); click(o.mute_voice); click(o.mute_ambience);
        // Unmuting restores each volume as the drags left it: 2.5 of 3 for music, full fx, half
        // voice, 0.8 ambience; Near allows 0.01 of difference.
        Assert.Equal(new[] { 5f / 6, 1f, 0.5f, 0.8f }, new[] { music.volume, o.fx_source.volume, o.voice_source.volume, o.ambience_source.volume }, new Near());
        Assert.False(o.mute_music.indicator.activeSelf || o.mute_fx.indicator.activeSelf || o.mute_voice.indicator.activeSelf || o.mute_ambience.indicator.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("mute_fx", -1));
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// A picked resolution takes effect only when apply is clicked, while vsync and fullscreen act
    /// on their own click.
    /// </summary>
    [Fact]
    public void vsync_resolution_with_apply_and_fullscreen_buttons_set_the_screen()
    {
        Options o = Start_in_options();
        Assert.True(o.vsync.indicator.activeSelf);
        click(o.vsync);
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.False(o.vsync.indicator.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("vsync", -1));
        click(o.vsync);
        Assert.Equal(1, QualitySettings.vSyncCount);
        Assert.True(o.vsync.indicator.activeSelf);

        // The session starts at 1920 by 1080, the last in the list, so the next click wraps to the
        // first, 1280 by 720, and the one after gives 1600 by 900.
        Assert.Equal("1920 x 1080 @ 60Hz", o.resolution_text.text);
        click(o.resolution);  // past the last: the first
        Assert.Equal("1280 x 720 @ 60Hz", o.resolution_text.text);
        Assert.Equal(1920, Screen.width);  // not before it is applied
        Assert.True(o.apply.gameObject.activeSelf);
        click(o.apply);
        Assert.Equal(new[] { 1280, 720 }, new[] { Screen.width, Screen.height });
        Assert.False(o.apply.gameObject.activeSelf);
        click(o.resolution); click(o.apply);
        Assert.Equal(new[] { 1600, 900 }, new[] { Screen.width, Screen.height });

        // The indicator is on while windowed, and leaving fullscreen keeps the applied width.
        Assert.False(o.fullscreen.indicator.activeSelf);
        click(o.fullscreen);
        Assert.False(Screen.fullScreen);
        Assert.True(o.fullscreen.indicator.activeSelf);
        Assert.Equal(1600, Screen.width);
        click(o.fullscreen);
        Assert.True(Screen.fullScreen);
        Assert.False(o.fullscreen.indicator.activeSelf);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// CameraRectFix fits a 16:9 view in the screen. At 1024 by 768 a view 1024 wide is 576 high,
    /// 576/768 = 0.75 of the height with 0.125 above and below; at 2560 by 1080 it is 1920 wide,
    /// 0.75 of the width with 0.125 each side.
    /// </summary>
    [Fact]
    public void the_camera_rect_fix_keeps_16_9_in_its_own_room_letterboxed_on_a_narrow_screen_and_pillarboxed_on_a_wide_one()
    {
        Session.Start();
        Session.To_first_room();
        Screen.SetResolution(1024, 768, true);
        Session.Go_to_room("narrow", r => Scenes.obj("camera_fix", null, Vector3.zero).AddComponent<CameraRectFix>());
        Rect rect = Camera.main.rect;
        Assert.Equal(new[] { 0f, 0.125f, 1f, 0.75f }, new[] { rect.x, rect.y, rect.width, rect.height });
        Screen.SetResolution(2560, 1080, true);
        Session.Go_to_room("wide", r => Scenes.obj("camera_fix", null, Vector3.zero).AddComponent<CameraRectFix>());
        rect = Camera.main.rect;
        Assert.Equal(new[] { 0.125f, 0f, 0.75f, 1f }, new[] { rect.x, rect.y, rect.width, rect.height });
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void a_button_hidden_on_mobile_is_hidden_there_and_kept_on_desktop()
    {
        Session.Start();
        Session.To_first_room();
        Btn_turn_object_enabled exit = null;
        // With root.mobile as the session starts it, the button hides itself in its room; once
        // mobile is false, a new room keeps it.
        Session.Go_to_room("options_mobile", r => (exit = button<Btn_turn_object_enabled>("btn_exit", 0, 0)).disable_on_mobile = true);
        Assert.False(exit.gameObject.activeSelf);
        root.mobile = false;   // as the desktop build has it
        Session.Go_to_room("options_desktop", r => (exit = button<Btn_turn_object_enabled>("btn_exit", 0, 0)).disable_on_mobile = true);
        Assert.True(exit.gameObject.activeSelf);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Every choice made in one run must be in force when the next run starts on the same folder
    /// after a quit.
    /// </summary>
    [Fact]
    public void the_choices_are_back_at_the_next_start()
    {
        Options o = Start_in_options();
        click(o.text_lang); click(o.voice_lang); click(o.subtitles);
        drag(o.music, -7f); drag(o.ambience, 6.4f); click(o.mute_fx);
        click(o.vsync); click(o.resolution); click(o.apply); click(o.fullscreen);
        Assert.Empty(Host.errors);
        Host.Quit();

        // Starting on the same folder enters the options room again, so each value is read as the
        // next run shows it.
        o = Start_in_options(data);
        Assert.Equal(new[] { 1, 1 }, new[] { root.language_selected, root.voice_selected });
        Assert.Equal("Uno", o.label.text);
        Assert.Same(o.flags[1], o.voice_flag.GetComponent<SpriteRenderer>().sprite);
        Assert.False(root.subtitles_on || o.subtitles.indicator.activeSelf);
        Assert.Equal(1f / 3, music_manager.Instance.GetComponent<AudioSource>().volume, 2);
        Assert.Equal(1f / 3, o.music.bar.localScale.x, 2);
        Assert.Equal(0.8f, o.ambience_source.volume, 2);
        Assert.Equal(0f, o.fx_source.volume);
        Assert.True(o.mute_fx.indicator.activeSelf);
        Assert.False(o.mute_music.indicator.activeSelf);
        Assert.Equal(0, QualitySettings.vSyncCount);
        Assert.False(o.vsync.indicator.activeSelf);
        Assert.Equal(new[] { 1280, 720 }, new[] { Screen.width, Screen.height });
        Assert.False(Screen.fullScreen);
        Assert.Equal("1280 x 720 @ 60Hz", o.resolution_text.text);
        Assert.True(o.fullscreen.indicator.activeSelf);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// The save button writes the choices at once: the next start on the same folder, with no quit
    /// before it, still finds them.
    /// </summary>
    [Fact]
    public void save_player_prefs_keeps_the_choices_without_a_clean_quit()
    {
        Options o = Start_in_options();
        click(o.text_lang); click(o.subtitles);
        click(o.save);
        Session.Start(data);  // the game stopped without quitting: PlayerPrefs as last saved
        Host.Frame();
        Assert.Equal(1, root.language_selected);
        Assert.False(root.subtitles_on);
        Assert.Empty(Host.errors);
    }

    /// <summary>
    /// Float comparer for volume lists; GetHashCode returns 0 for every value so hashing never
    /// separates two values that Equals counts as near.
    /// </summary>
    class Near : System.Collections.Generic.IEqualityComparer<float>
    {
        public bool Equals(float a, float b) { return Mathf.Abs(a - b) < 0.01f; }
        public int GetHashCode(float f) { return 0; }
    }
}
