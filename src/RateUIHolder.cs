/// <summary>
/// In-game screen asking the player to rate the game, in the Main scene.
/// </summary>
public class RateUIHolder : UFRootUIHolder<RateUIHolder>
{
    protected override string RootName
    {
        get { return "UI_enjoy01"; }
    }
}
