/// <summary>
/// In-game level-up screen, in the Main scene.
/// </summary>
public class LevelUpUIHolder : UFRootUIHolder<LevelUpUIHolder>
{
    protected override string RootName
    {
        get { return "UI_levelup01"; }
    }
}
