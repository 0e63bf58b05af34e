using System.Collections.Generic;

/// <summary>
/// Achievements dialog state; the main menu asks it how many achievements can be collected.
/// </summary>
public class AchievementStore : UFStore<AchievementStore>
{
    /// <summary>
    /// How many achievements GameContextModel.CheckAchievement has recorded as reached.
    /// </summary>
    public int GetCanGet()
    {
        return GameContextModel.Instance.list_achievement_reached.GetSplitList(",").Count;
    }

    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
