/// <summary>
/// Achievements dialog.
/// </summary>
public class AchievementHolder : UFRootUIHolder<AchievementHolder>
{
    protected override string RootName
    {
        get { return "UI_achiev01"; }
    }
}
