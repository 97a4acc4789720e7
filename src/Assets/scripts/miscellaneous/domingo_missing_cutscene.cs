/*
 * When the act1 event is set, shows the fish tank in its broken state: broken glass on, domingo
 * hidden, and the broken sprite and collider in use. It then calls base.Start. The steps respawn
 * the player, play two lines, and change to the part2_title scene.
 */
using UnityEngine;

public class domingo_missing_cutscene : cutscene_director
{
    public GameObject respawn_point;
    public GameObject domingo;
    public GameObject broken_glass;
    public SpriteRenderer sp_fishtank;
    public Sprite spr_fishtank_broken;
    public PolygonCollider2D col_tank, col_brtank;

    public override void Start()
    {
        if (root.get_event("act1"))
        {
            broken_glass.SetActive(true);
            domingo.SetActive(false);
            sp_fishtank.sprite = spr_fishtank_broken;
            // The two tank colliders are swapped so that only the broken shape is active.
            col_tank.enabled = false;
            col_brtank.enabled = true;
        }
        // Tests act1 a second time, so base.Start runs only under the same condition as the
        // broken-tank setup above.
        if (root.get_event("act1")) { base.Start(); }
    }

    public override void check_script(int _step = 1)
    {
        switch (_step)
        {
            case 1:
                root.player_script.transform.position = respawn_point.transform.position;
                root.player_script.copy_direction(respawn_point);
                root.main_camera_script.instant();
                list_talk.Add(new Talk_item("rom_intro_23", "talk", true, 5));
                list_talk.Add(new Talk_item("rom_intro_24", "talk", true, 5));
                set_conversation(list_talk, true);
                list_talk.Clear();
                break;
            case 2:
                // Sets prevent_music_change back to false before the scene change; the romeros
                // intro sets it to true before loading cid_hall.
                root.prevent_music_change = false;
                root.set_screen_fade();
                root.change_scene( "part2_title", true, true);
                break;
        }
        step_indx++;
    }
}
