/*
 * xUnit tests that drive the inventory through simulated taps and host time, then check the save
 * game's item list, the selected item, spoken lines, sounds and unlocked achievements. Each test
 * first builds its own room with room(), which starts a session and pads page one to 36 items so
 * that the remaining items land on page two. Helpers open and close the inventory, tap slots or
 * components, collect the talk with said() and list live sound clips with sounds(). Tests that
 * expect speech register their lines with say() before triggering it. Each test ends by asserting
 * that Host.errors is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The inventory: open / close and pages, select, use on a hotspot, combine, examine, books, grab sounds.
// The page holds 4 rows × 9 columns on the host's screen; items after the first 36 are on page two.
public class InventoryTests
{
    /// <summary>
    /// Read through root on every access, so it always reaches the inventory of the current
    /// session.
    /// </summary>
    static Inventory_bh inv { get { return root.inventory; } }
    /// <summary>
    /// The current game's item list; the item counts the tests assert are counts of its entries,
    /// with a stack counting once.
    /// </summary>
    static List<Inventory_item> items { get { return saveload_bh.get_currentGame().inventory; } }

    // a room of the test's own with the given items: the first ones on page one (filled up to 36), the rest on page two
    static Scenes.Room room(string[] page_one, string[] page_two, Action<Scenes.Room> content = null)
    {
        Session.Start();
        Session.To_first_room();
        Scenes.Room r = Session.Go_to_room("inv_room", content);
        Host.Run(0.2f);
        // Range(start, count) numbers the filler from page_one.Length up to 35. For example, one
        // named item gives junk_1 to junk_35, making 36 in all. page_one must hold at most 36
        // names, because a negative count throws.
        IEnumerable<string> filler = Enumerable.Range(page_one.Length, 36 - page_one.Length).Select(i => "junk_" + i);
        // Page one's names come first, then the filler, then page two's, so page two starts at
        // list index 36.
        foreach (string i in page_one.Concat(filler).Concat(page_two)) root.add_item(i, 1, false);
        return r;
    }

    static void say(string id, string line, string actor = "cid")
    {
        // The line goes in the first of six strings and the rest stay empty; the default actor is
        // "cid", and the examine test passes "inv".
        Localization_dictionary.localizedText[id] = new LocalizedString(actor, new[] { line, "", "", "", "", "" });
    }

    /// <summary>
    /// The tap lands at an offset of (-7.5, 0.5) from the closed inventory, and half a second of
    /// host time lets it move up.
    /// </summary>
    static void open() { Session.Tap(inv.transform.position + new Vector3(-7.5f, 0.5f, 0)); Host.Run(0.5f); }
    /// <summary>
    /// The tap lands 4.5 above the camera centre, which the first test shows is outside the open
    /// page and closes it.
    /// </summary>
    static void close() { Session.Tap(Camera.main.transform.position + new Vector3(0, 4.5f, 0)); Host.Run(0.5f); }
    /// <summary>
    /// This is an exact float compare, so it only holds once the inventory has finished moving to y
    /// = 8.
    /// </summary>
    static bool is_open { get { return inv.transform.localPosition.y == 8f; } }
    /// <summary>
    /// Only the current page's slots: 36 on a full page one, and just the leftovers on page two.
    /// </summary>
    static item_inventory_bh[] slots { get { return inv.GetComponentsInChildren<item_inventory_bh>(); } }
    /// <summary>
    /// First throws when no slot of that name is on the current page, so page-two items need a tap
    /// on nextbtn first.
    /// </summary>
    static item_inventory_bh slot(string name) { return slots.First(s => s.Name == name); }
    static void tap(string item) { Session.Tap(slot(item)); Host.Frames(2); }
    static void tap(Component c) { Session.Tap(c); Host.Frames(2); }
    /// <summary>
    /// Names of the clips on every live AudioSource named "TempAudio". The grab-sound test waits
    /// 0.6 s between taps so that only the newest sound is listed.
    /// </summary>
    static string[] sounds() { return UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.name == "TempAudio").Select(a => a.clip.name).ToArray(); }
    // the lines said from when the talk starts until the player has input again, each skipped by a tap once shown
    static List<string> said()
    {
        // Fails unless talk starts within 10 host seconds.
        Assert.True(Host.RunUntil(() => root.text_manager.talking, 10));
        List<string> lines = new List<string>();
        Assert.True(Host.RunUntil(() =>
        {
            // Each new non-empty text, from the player or the extra texts, is recorded once and
            // skipped with a tap at the camera centre. A line repeated later in the same talk is
            // therefore recorded only once.
            foreach (floating_text t in new[] { root.text_manager.txt_player }.Concat(root.text_manager.txt_extra))
                if (t.real_text != "" && !lines.Contains(t.real_text)) { lines.Add(t.real_text); Session.Tap(Camera.main.transform.position); }
            // The talk counts as over only when input is unblocked as well as no longer talking;
            // the wait is capped at 30.
            return !root.Input_blocked && !root.text_manager.talking;
        }, 30));
        return lines;
    }
    /// <summary>
    /// A hidden button keeps its object but has its collider off, so taps pass through it, as the
    /// tap on the last page shows.
    /// </summary>
    static bool shown(Behaviour b) { return b.GetComponent<Collider2D>().enabled; }

    [Fact]
    public void a_tap_opens_the_inventory_its_pages_show_the_items_and_a_tap_outside_closes_it()
    {
        // With an empty first page the filler runs from junk_0 to junk_35.
        room(new string[0], new[] { "romkeys", "hammer" });
        // The two extra keys join the existing stack instead of adding an entry, so the slot later
        // shows "3".
        root.add_item("romkeys", 2, false);
        Assert.False(is_open);
        open();
        Assert.True(is_open);
        Assert.Equal("vault_open", inv.vault_sprite_renderer.sprite.name);
        // Page one lists the first 36 items in the save list's order.
        Assert.Equal(items.Take(36).Select(i => i.name), slots.Select(s => s.Name));
        Assert.False(shown(inv.prevbtn));
        Assert.True(shown(inv.nextbtn));

        tap(inv.nextbtn);
        Assert.Equal(new[] { "romkeys", "hammer" }, slots.Select(s => s.Name));
        Assert.Equal("3", slot("romkeys").quantity_text.text);
        // A single item shows no quantity at all rather than "1".
        Assert.Equal("", slot("hammer").quantity_text.text);
        Assert.False(shown(inv.nextbtn));
        Assert.True(shown(inv.prevbtn));
        tap(inv.nextbtn); // hidden at the last page: the tap changes nothing
        Assert.Equal(2, slots.Length);

        tap(inv.prevbtn);
        // Back on page one, all 36 slots are listed again.
        Assert.Equal(36, slots.Length);
        Assert.False(shown(inv.prevbtn));
        close();
        Assert.False(is_open);
        Assert.Equal("vault_closed", inv.vault_sprite_renderer.sprite.name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void a_tap_selects_an_item_and_a_second_tap_or_the_deselect_button_deselects_it()
    {
        room(new[] { "feather" }, new[] { "romkeys" });
        open();
        tap("feather");
        Assert.Equal("feather", inv.Item_selected);
        Assert.True(inv.btn_deselect_item.gameObject.activeSelf);
        // While an item is selected, its examine button is hidden; it returns on deselect.
        Assert.False(slot("feather").btn_exam.activeSelf);
        tap("feather");
        Assert.Equal("none", inv.Item_selected);
        Assert.False(inv.btn_deselect_item.gameObject.activeSelf);
        Assert.True(slot("feather").btn_exam.activeSelf);

        tap(inv.nextbtn);
        tap("romkeys");
        Assert.Equal("romkeys", inv.Item_selected);
        // romkeys plays sfx_key when grabbed; the grab-sound test lists more of these pairs.
        Assert.Contains("sfx_key", sounds());
        tap(inv.btn_deselect_item);
        Assert.Equal("none", inv.Item_selected);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void an_item_used_on_its_hotspot_is_used_there_and_a_wrong_item_gets_its_answer()
    {
        Interactable_object chest = null;
        // The content callback builds a chest hotspot that takes romkeys, gives bath_key, removes
        // romkeys and ends with the line chest_opened.
        Scenes.Room r = room(new[] { "hammer" }, new[] { "romkeys" }, c =>
        {
            chest = Scenes.hotspot<Interactable_object>("chest", new Vector3(5, 1, 0), new Vector2(2, 2));
            chest.combine_id = "romkeys";
            chest.grab_id = "bath_key";
            chest.remove_combine_item = true;
            chest.end_use_item_dialog = new[] { "chest_opened" };
        });
        say("chest_opened", "Got it open.");
        say("hammer_generic_no", "Hammering won't help.");
        open();
        tap("hammer");
        close();
        tap(chest);
        // The hammer gets its generic line, stays selected and is not used: 36 items plus romkeys
        // make 37.
        Assert.Equal(new[] { "Hammering won't help." }, said());
        Assert.Equal("hammer", inv.Item_selected);
        Assert.Equal(37, items.Count);

        open();
        // The hammer is still selected, so this tap deselects it before romkeys is picked.
        tap("hammer");
        tap(inv.nextbtn);
        tap("romkeys");
        close();
        tap(chest);
        // The used item is gone at once, before the player even reaches the chest.
        Assert.Null(root.get_item("romkeys"));
        Assert.True(Host.RunUntil(() => r.player.body.GetBool("grab"), 10));
        Assert.True(Vector3.Distance(r.player.transform.position, chest.walk_pointer.transform.position) < 0.5f);
        // The test stands in for the animation: it clears the trigger and sends the animation
        // event that grants bath_key and sets its event.
        r.player.body.ResetTrigger("grab");
        r.player.body.SendMessage("complete_use_animation");
        Assert.NotNull(root.get_item("bath_key"));
        Assert.True(root.get_event("bath_key"));
        Assert.True(r.player.body.GetBool("end_grab"));
        // Only the end of the use animation starts the chest's closing line.
        r.player.body.SendMessage("end_use_animation");
        Assert.Equal(new[] { "Got it open." }, said());
        Assert.Equal("none", inv.Item_selected);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void two_items_tapped_one_after_the_other_combine_and_a_wrong_pair_gets_a_no()
    {
        room(new[] { "feather", "hammer" }, new[] { "clam_ink" });
        say("clam_ink_item_feather", "A quill!");
        open();
        tap("hammer");
        // No recipe joins hammer and feather, so one of the generic noes is said and the hammer
        // stays selected.
        tap("feather");
        Assert.Contains(said().Single(), new[] { "No.", "That won't work.", "I don't think so.", "Nope." });
        Assert.Equal("hammer", inv.Item_selected);
        // A failed combination changes nothing: 36 plus clam_ink still makes 37.
        Assert.Equal(37, items.Count);

        open();
        // This tap deselects the hammer left selected by the failed pair.
        tap("hammer");
        tap(inv.nextbtn);
        tap("clam_ink");
        tap(inv.prevbtn);
        // clam_ink stays selected across the page change, so tapping feather on page one combines
        // the two.
        tap("feather");
        Assert.Contains("sfx_bottle", sounds());
        Assert.Equal(new[] { "A quill!" }, said());
        Assert.Null(root.get_item("clam_ink"));
        Assert.Null(root.get_item("feather"));
        // Both ingredients are gone and a single quill_and_ink replaces them.
        Assert.Equal(1, root.get_item("quill_and_ink").quantity);
        Assert.Equal("none", inv.Item_selected);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void the_examine_button_describes_the_item_in_white_and_the_mongoose_wallet_gives_its_keys()
    {
        Scenes.Room r = room(new[] { "hammer" }, new[] { "mongoose_wallet" });
        // The "inv" actor is what routes the description to a white extra text instead of the
        // player's line.
        say("hammer_desc", "A sturdy hammer.", "inv");
        say("mongoose_wallet_desc_1", "The mongoose's wallet.", "inv");
        say("mongoose_wallet_desc_2", "There are keys inside!", "inv");
        open();
        tap(slot("hammer").btn_exam.transform);
        Assert.True(Host.RunUntil(() => root.text_manager.talking, 10));
        Assert.Contains(r.texts.txt_extra, t => t.real_text == "A sturdy hammer." && t.Color == Color.white);
        Assert.Equal("", r.texts.txt_player.real_text);
        Assert.Equal(new[] { "A sturdy hammer." }, Session.Lines());

        tap(inv.nextbtn);
        tap(slot("mongoose_wallet").btn_exam.transform);
        // The wallet's two descriptions are said in order; then it becomes mongoose_wallet_empty
        // and romkeys are added, so one entry out and two in takes 37 to 38.
        Assert.Equal(new[] { "The mongoose's wallet.", "There are keys inside!" }, said());
        Assert.Null(root.get_item("mongoose_wallet"));
        Assert.NotNull(root.get_item("mongoose_wallet_empty"));
        Assert.NotNull(root.get_item("romkeys"));
        Assert.Equal(38, items.Count);
        tap(slot("mongoose_wallet_empty").btn_exam.transform); // no description: nothing said, nothing given
        Host.Frames(5);
        Assert.False(root.text_manager.talking);
        Assert.Equal(38, items.Count);
        Assert.Empty(Host.errors);
    }

    // reads a book from its first page to its last with its next page button, then closes it (its close is the prefab's)
    static void read(BiologyBook_bh book, string first, string last, int pages)
    {
        // An open book is parented to the main camera and blocks input.
        Assert.Equal(Camera.main.transform, book.transform.parent);
        Assert.True(root.Input_blocked);
        Assert.Equal(first, book.txt_page.text);
        Assert.False(shown(book.prev));
        // A book of n pages needs n − 1 next taps to reach its last page.
        for (int i = 1; i < pages; i++) tap(book.next);
        Assert.Equal(last, book.txt_page.text);
        Assert.False(shown(book.next));
        Assert.True(shown(book.prev));
        // The test destroys the book itself, and input is free again two frames later.
        UnityEngine.Object.Destroy(book.gameObject);
        Host.Frames(2);
        Assert.False(root.Input_blocked);
    }

    [Fact]
    public void the_biology_and_ghost_books_open_from_examine_turn_their_pages_and_unlock_the_reading_achievements()
    {
        room(new[] { "biology_book" }, new[] { "ghost_book" });
        say("bio_book_1", "Nail biology, page one.");
        // The biology book's last page id gives 12 pages, while the ghost book has 11.
        say("bio_book_11_2", "The end.");
        say("ghost_book_1", "Dear diary,");
        say("ghost_book_11", "Goodbye.");
        open();
        tap(slot("biology_book").btn_exam.transform);
        Assert.Contains("sfx_book", sounds());
        read(UnityEngine.Object.FindObjectOfType<BiologyBook_bh>(), "Nail biology, page one.", "The end.", 12);
        Assert.True(SocialManager.Instance.IsAchievement("HonoraryBiologist"));
        // Reading the biology book alone unlocks HonoraryBiologist but not Bookworm; Bookworm
        // follows here only after the ghost book.
        Assert.False(SocialManager.Instance.IsAchievement("Bookworm"));

        open();
        tap(inv.nextbtn);
        tap(slot("ghost_book").btn_exam.transform);
        read(UnityEngine.Object.FindObjectOfType<BiologyBook_bh>(), "Dear diary,", "Goodbye.", 11);
        Assert.True(SocialManager.Instance.IsAchievement("Bookworm"));
        // Reading does not use up the book.
        Assert.NotNull(root.get_item("biology_book"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void a_tapped_item_plays_the_grab_sound_of_its_id_and_none_when_an_item_is_selected()
    {
        var expected = new (string item, string sound)[] { ("rum", "sfx_bottle"), ("crab", "sfx_toy"), ("few_gold_coins", "sfx_coin"),
            ("radio", "sfx_chain"), ("diamond", "sfx_grab_diamond"), ("dead_fish", "sfx_fart"), ("feather", "sfx_grab_item"), ("hammer", "sfx_key") };
        // The first seven items go on page one and hammer on page two, reached with nextbtn inside
        // the loop.
        room(expected.Take(7).Select(e => e.item).ToArray(), new[] { "hammer" });
        open();
        foreach (var e in expected)
        {
            if (e.item == "hammer") tap(inv.nextbtn);
            // The 0.6 s wait lets the previous grab sound end, so exactly one clip is listed.
            Host.Run(0.6f);
            tap(e.item);
            Assert.Equal(new[] { e.sound }, sounds());
            tap(e.item); // the second tap deselects it: no grab sound
            Assert.Equal(new[] { e.sound }, sounds());
            Assert.Equal("none", inv.Item_selected);
        }
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void items_granted_together_show_one_after_another()
    {
        room(new string[0], new string[0]);
        // Called without the false argument, add_item queues a show item for each grant.
        foreach (string i in new[] { "hammer", "nails", "cane" }) root.add_item(i);
        // Each queued item adds one second: three grants give a delay of 3, and one grant later
        // gives 1.
        Assert.Equal(3f, inv.get_delay_show_item(), 3);
        SpriteRenderer[] shows = UnityEngine.Object.FindObjectsOfType<show_item_bh>().Select(s => s.GetComponent<SpriteRenderer>()).ToArray();
        Assert.Equal(new[] { "spr_items_hammer", "spr_items_nails", "spr_items_cane" }, shows.Select(s => s.sprite.name));
        Host.Frame();
        // After one frame only the first show item is visible; each next one appears a second
        // later.
        Assert.Equal(new[] { true, false, false }, shows.Select(s => s.enabled));
        Host.Run(1f);
        Assert.Equal(new[] { true, true, false }, shows.Select(s => s.enabled));
        Assert.Equal(2f, inv.get_delay_show_item(), 1);
        Host.Run(0.6f);
        // By 1.6 s the first show item has been destroyed.
        Assert.True(shows[0] == null);
        Host.Run(2.5f);
        Assert.True(inv.get_delay_show_item() <= 0);
        root.add_item("soap");
        Assert.Equal(1f, inv.get_delay_show_item(), 3);
        Assert.Empty(Host.errors);
    }

    static readonly string[] generic_noes = { "No.", "That won't work.", "I don't think so.", "Nope." };

    [Fact]
    public void combination_rules_a_recipe_in_either_order_a_voice_only_recipe_and_a_wrong_pair_answered_for_the_first_item()
    {
        room(new[] { "clam_ink", "feather", "empty_glass", "sleep_blist_inv", "glue_rino_pic", "hammer" }, new string[0]);
        // These make stacks of two, so a single combination uses up one of each.
        root.add_item("clam_ink", 1, false);
        root.add_item("feather", 1, false);
        say("clam_ink_item_feather", "A quill!");
        say("empty_glass_pill", "It needs water first.");
        say("item_glued_pic", "It's all sticky.");

        // select_item is called directly, so the inventory never has to be opened.
        inv.select_item("clam_ink");
        inv.select_item("feather");
        Assert.Equal(new[] { "A quill!" }, said());
        Assert.Equal(1, root.get_item("clam_ink").quantity);
        inv.select_item("feather");
        inv.select_item("clam_ink");
        // The reverse order finds the same recipe and uses up the last of each stack.
        Assert.Equal(new[] { "A quill!" }, said());
        Assert.Null(root.get_item("clam_ink"));
        Assert.Null(root.get_item("feather"));
        // The two combinations together give a stack of 2.
        Assert.Equal(2, root.get_item("quill_and_ink").quantity);
        Assert.Equal("none", inv.Item_selected);

        // a recipe without a result only speaks: both items stay, the first stays selected
        inv.select_item("empty_glass");
        inv.select_item("sleep_blist_inv");
        Assert.Equal(new[] { "It needs water first." }, said());
        Assert.NotNull(root.get_item("empty_glass"));
        Assert.NotNull(root.get_item("sleep_blist_inv"));
        Assert.Null(root.get_item("pills_glass"));
        Assert.Equal("empty_glass", inv.Item_selected);
        inv.deselect_item();

        // a wrong pair: the first item's special line, else a generic no
        inv.select_item("glue_rino_pic");
        inv.select_item("hammer");
        // With glue_rino_pic selected first, its own line answers the wrong pair; with hammer
        // first, only a generic no follows.
        Assert.Equal(new[] { "It's all sticky." }, said());
        inv.deselect_item();
        inv.select_item("hammer");
        inv.select_item("glue_rino_pic");
        Assert.Contains(said().Single(), generic_noes);
        // Starting from 36 entries, the first combination adds quill_and_ink (37) and the second
        // removes both emptied stacks (35).
        Assert.Equal(35, items.Count);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void a_wrong_item_on_a_hotspot_gets_the_special_lines_or_the_generic_noes_in_turn_and_a_kept_item_stays()
    {
        Interactable_object bucket = null;
        Scenes.Room r = room(new[] { "letter", "glue_rino_pic", "hammer", "cane" }, new string[0], c =>
        {
            bucket = Scenes.hotspot<Interactable_object>("glue_bucket", new Vector3(5, 1, 0), new Vector2(2, 2));
            bucket.combine_id = "cane";
            bucket.grab_id = "glue_solvent";
        });
        say("glue_bucket_item_love_letter_1", "Glue on a love letter?");
        say("glue_bucket_item_love_letter_2", "Not yet.");
        say("glue_rino_pic_item", "It's glued already.");
        // Items with registered lines get them, while the hammer gets the generic noes in list
        // order, "No." first and then "That won't work.".
        foreach (var (item, lines) in new[] { ("letter", new[] { "Glue on a love letter?", "Not yet." }),
            ("glue_rino_pic", new[] { "It's glued already." }), ("hammer", new[] { "No." }), ("hammer", new[] { "That won't work." }) })
        {
            inv.select_item(item);
            tap(bucket);
            Assert.Equal(lines, said());
            // A wrong item stays selected after its answer.
            Assert.Equal(item, inv.Item_selected);
            inv.deselect_item();
        }

        // the right item: used, granting the grab item; without remove_combine_item the item is kept
        inv.select_item("cane");
        tap(bucket);
        Assert.True(Host.RunUntil(() => r.player.body.GetBool("grab"), 10));
        // As in the chest test, the test sends the animation events itself.
        r.player.body.SendMessage("complete_use_animation");
        r.player.body.SendMessage("end_use_animation");
        Assert.NotNull(root.get_item("glue_solvent"));
        // The bucket leaves remove_combine_item unset, so the cane stays in the inventory after
        // use.
        Assert.NotNull(root.get_item("cane"));
        Assert.Equal("none", inv.Item_selected);
        Assert.Empty(Host.errors);
    }
}
