/*
 * Keeps one listener registered in root.achiev_listener and forwards achievements to the platform
 * API held in game_api. On Start it reads all stored achievements and calls the API's
 * clear_achiev. Update then retries once per second until the API reports itself initialized, at
 * which point every stored achievement is sent again.
 */
using UnityEngine;

public class achievements_listener : MonoBehaviour
{
    string[] achievements;
    const float timer_report_achievements_default = 1.0f;

    public SteamManager game_api;
    bool unreported_achievements_checked = true;
    float timer_report_achievements = timer_report_achievements_default;

    public void report_achievement(string _name)
    {
        if (check_api_working())
        {
            game_api.set_achievement(_name);
        }
    }

    void get_achievements()
    {
        int _achievs_count = 0;
        if (achievements != null)
        {
            _achievs_count = achievements.Length;
        }

        achievements = saveload_bh.get_all_achievements();

        // Flags a resend only when the count changed and is above zero; the first call starts from
        // 0, so any stored achievement triggers one.
        if(_achievs_count != achievements.Length)
        {
            if(achievements.Length > 0)
            {
                unreported_achievements_checked = false;
                timer_report_achievements = timer_report_achievements_default;
            }
        }
    }

    void Awake()
    {
        if (root.achiev_listener == null)
        {
            root.achiev_listener = this;

        }else
        {
            // A later duplicate destroys its whole GameObject, keeping the first listener.
            Destroy(gameObject);
        }
    }

    bool check_api_working()
    {
        return game_api.api_is_initialized();
    }

    void Start()
    {
        get_achievements();
        clear_achiev();
    }

    void clear_achiev()
    {
        game_api.clear_achiev(); 
    }

    void Update()
    {
        if(!unreported_achievements_checked)
        {
            timer_report_achievements -= Time.deltaTime;
            if (timer_report_achievements <= 0.0f)
            {
                print("trying to report achievements...");
                if (!check_api_working())
                {
                    // The API is not ready yet, so the one-second wait restarts and the report is
                    // tried again.
                    timer_report_achievements = timer_report_achievements_default;
                    unreported_achievements_checked = false;
                }
                else
                {
                    foreach (string _achiev in achievements)
                    {
                        report_achievement(_achiev);
                    }

                    print("achiev reported");
                    unreported_achievements_checked = true;
                }

            }
        }
    }

}
