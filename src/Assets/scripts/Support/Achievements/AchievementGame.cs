/// <summary>
/// Serializable progress record for one achievement: fixed name, id and total steps (default 1),
/// plus settable counters for steps reached and steps sent, both starting at zero.
/// </summary>
[System.Serializable]
public class AchievementGame
{
    public string name { get; private set; }
    public string id { get; private set; }
    public int steps { get; private set; }
    public int currentStep { get; set; }
    public int stepsSend { get; set; }

    public AchievementGame(string nameAchievement, string idAchievement, int stepsAchievement = 1)
    {
        name = nameAchievement;
        id = idAchievement;
        steps = stepsAchievement;
        currentStep = 0;
        stepsSend = 0;
    }
}
