using UnityEngine;

// The platform's achievements on the mobile build: signs in to the platform's game service and
// unlocks the achievements the game keeps (saveload_bh, root.add_achievement)
public class SocialManager
{
    private static SocialManager instance;
    private bool signed_in;

    public static SocialManager Instance
    {
        get
        {
            if (instance == null)
                instance = new SocialManager();
            return instance;
        }
    }

    public void Init()
    {
        Social.localUser.Authenticate((bool _success) => { signed_in = _success; });
    }

    public bool IsAchievement(string _id)
    {
        return saveload_bh.achievements_completed.get_achiev(_id);
    }

    public void UnlockingAchievement(string _id)
    {
        if (IsAchievement(_id))
            return;

        root.add_achievement(_id);

        if (signed_in)
            Social.ReportProgress(_id, 100.0, (bool _success) => { });
    }
}
