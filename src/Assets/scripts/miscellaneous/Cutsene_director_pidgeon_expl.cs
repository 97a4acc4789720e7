/*
 * Scripts a short bench scene with a pigeon. The player steps aside, and a pigeon movie animation
 * replaces the static bird. The player then walks to the bench's walk position and says two lines
 * before the scene ends. Each call to check_script runs one numbered step and then advances
 * step_indx.
 */
using UnityEngine;

public class Cutsene_director_pidgeon_expl : cutscene_director
{
    public Interactable_s_bench parent_script;
    public Animator pidgeon_movie_anim;
    public GameObject peanuts_go;

    // Use this for initialization
    public override void Start()
    {
        // The movie animator stays off until step 3 enables it and fires its trigger, so it is not
        // running while the bench's own pigeon is still shown.
        pidgeon_movie_anim.enabled = false;
    }

    public override void check_script(int _step)
    {
        switch (_step)
        {
            case 01:
                root.current_cutscene_director = this;
                root.player_script.clean_character_actions();
                set_timer(.5f);
                peanuts_go.SetActive(true);
                break;

            case 02:
                // Moves the player three units left of where they stand: x minus 3, y unchanged.
                root.player_script.walk_to(root.player_script.transform.position + new Vector3(-3, 0));
                root.player_script.set_as_director_target();
                break;

            case 03:
                root.player_script.look_at(parent_script.center_pointer);
                // Hides the bench's own pigeon object, then hands the bird over to the movie
                // animator, which is started through its "start" trigger.
                parent_script.pidgeon.SetActive(false);
                pidgeon_movie_anim.enabled = true;
                pidgeon_movie_anim.SetTrigger("start");
                parent_script.pidgeon_anim.SetBool("fly", true);
                break;

            case 04:
                root.player_script.set_as_director_target();
                root.player_script.walk_to(parent_script.walk_position);
                break;

            case 05:
                root.player_script.look_at(parent_script.center_pointer);
                list_talk.Clear();
                list_talk.Add(newTalk(root.player_script, "suspicious_bench_use_peanuts_bread_3", "talk", true));
                list_talk.Add(newTalk(root.player_script, "suspicious_bench_use_peanuts_bread_4", "talk", true));
                set_conversation(list_talk, true);
                break;

            case 06:
                end_cutscene();
                break;
        }
        // Runs after every case, including unmatched step numbers, so calls with step 7 or higher
        // only keep counting up.
        step_indx++;
    }
}
