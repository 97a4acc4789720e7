/*
 * Serializable record of unlocked achievement ids plus a play counter. set_achiev treats
 * times_played_achiev as an increment of times_played rather than an id, and ignores ids it
 * already holds. check_saveFile replaces a null list with an empty one.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Achievements
{
    public const string times_played_achiev = "times_played_achiev";

    public int times_played;

    public List<string> achievements = new List<string>();


    public void check_saveFile()
    {
        check_string_list(ref achievements);
    }

    public void set_achiev(string _str)
    {
        if(_str == times_played_achiev){
            times_played++;
            return;
        }

        if (achievements.IndexOf(_str) == -1)
            achievements.Add(_str);
    }

    public bool get_achiev(string _str)
    {
        if (achievements.IndexOf(_str) != -1)
            return (true);

        return (false);
    }

    public string[] get_all_achievements()
    {
        return (achievements.ToArray());
    }

    public void check_string_list(ref List<string> _str_list)
    {
            if (_str_list == null)
                _str_list = new List<string>();
    }
}
