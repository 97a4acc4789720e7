/*
 * Runs a chapter title card. On start it awards the achievements tied to the current title scene
 * and renumbers the subtitle texts for that part. It then moves the screen fader to the origin and
 * stores the spawn point. After eight seconds it fades and loads next_screen. Scene names not
 * listed in check_achievs award nothing and use subtitle 1.
 */
using UnityEngine;

public class Title_scene_bh : MonoBehaviour 
{
    public string next_screen;

    public string spawn_postion = "none";

	// Use this for initialization
	void Start () 
    {
        check_achievs();
        root.screen_fader.transform.position = Vector2.zero;

        // Stored on root before the scene change queued below.
        root.player_spawn = spawn_postion;
        // Invoke finds change_screen by name after 8 seconds, so this string must match the method
        // name.
        Invoke("change_screen", 8);

    }

    void change_screen()
    {
        root.set_screen_fade();
        root.change_scene(next_screen);
    }

    void check_achievs()
    {
        switch (root.get_scene_name())
        {
            case ("part2_title"):
                {
                    AchievementsEventlistener.EndPrelude();
                    change_subtitle(2);
                    break;
                }
            case ("part3_title"):
                {
                    AchievementsEventlistener.EndCh1();
                    change_subtitle(3);
                    break;
                }
            case ("part4_title"):
                {
                    AchievementsEventlistener.EndInterludeBasement();
                    AchievementsEventlistener.Freedom();
                    change_subtitle(4);
                    break;
                }
            case ("part5_title"):
                {
                    AchievementsEventlistener.EndCh2();
                    change_subtitle(5);
                    break;
                }
            case ("part6_title"):
                {
                    AchievementsEventlistener.EndInterludeDoor();
                    change_subtitle(6);
                    break;
                }
            case ("part7_title"):
                {
                    AchievementsEventlistener.EndCh3();
                    change_subtitle(7);
                    break;
                }
            default:
                {
                    change_subtitle(1);
                    break;
                }
        }
    }

    void change_subtitle(int _n)
    {
        localize_text[] _loc_txt_array = FindObjectsOfType<localize_text>();

        foreach (localize_text t in _loc_txt_array)
        {
            if (t.gameObject.name != "Text")
            {
                // String += int appends digits: in part3_title, an id X becomes X3. Objects named
                // "Text" keep their id.
                t.localization_id += _n;
                t.relocalize();
            }
        }
    }

}
