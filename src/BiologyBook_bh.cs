/*
 * Shows a paged book of localized texts on a UI Text. The next and previous buttons are hidden at
 * the ends, and each turn plays a page sound and runs the achievement checks for the shown page.
 * An optional scene event fires when one chosen page is shown, and input stays blocked while the
 * component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BiologyBook_bh : MonoBehaviour {

	/// <summary>
	/// Localization keys, one per page; when the list is left empty in the inspector, Start fills
	/// in twelve default keys.
	/// </summary>
	public List<string> pages = new List<string>();

	int page;
	public Text txt_page;

	public change_book_page_bh next;
	public change_book_page_bh prev;

	public int event_page;
	public string event_name = "none";

	// Use this for initialization
	void Start () {

		if (pages.Count == 0) {
			pages.Add ("bio_book_1");
			pages.Add ("bio_book_2");
			pages.Add ("bio_book_3");
			pages.Add ("bio_book_4");
			pages.Add ("bio_book_5");
			pages.Add ("bio_book_6");
			pages.Add ("bio_book_7");
			pages.Add ("bio_book_8");
			pages.Add ("bio_book_9");
			pages.Add ("bio_book_10");
			pages.Add ("bio_book_11_1");
			pages.Add ("bio_book_11_2");
		}

		// A step of 0 only clamps, draws the first page, sets the buttons and runs the page
		// checks.
		change_page (0);
	}
	
	/// <summary>
	/// Adds _n to the page and clamps it to 0..pages.Count-1; e.g. with 12 pages, page 11 plus 1
	/// stays 11 and hides next. Both buttons are shown first so only the clamped side ends hidden,
	/// and a one-page list hides both.
	/// </summary>
	public void change_page (int _n) {
		page += _n;
		prev.show ();
		next.show ();

		if (page <= 0) {
			page = 0;
			prev.hide ();
		}

		if (page >= pages.Count-1) {
		 	page =pages.Count-1;
			next.hide ();
		}

		txt_page.text = root.get_localized_text (pages[page]);
		check_event (page);
		music_manager.play_sound (root.Obj_repo.sfx_book_page);

		//Achievement
		AchievementsEventlistener.HonoraryBiologist (pages [page]);
		AchievementsEventlistener.Bookworm (pages [page]);
	}

	/// <summary>
	/// Fires event_name each time page _n equals event_page, so revisiting that page fires it
	/// again; null, empty or "none" fire nothing.
	/// </summary>
	void check_event (int _n) {
		if (event_name != null && event_name != string.Empty) {
			if (_n == event_page) {
				if (event_name != "none") {
					root.add_event (event_name);
				}
			}
		}
	}

	void OnEnable() {
		root.Input_blocked = true;
	}

	void OnDisable () {
		root.Input_blocked = false;
	}
}
