/// <summary>
/// In-game result screen after a mission, in the Main scene.
/// </summary>
public class BalanceUIHolder : UFRootUIHolder<BalanceUIHolder>
{
    protected override string RootName
    {
        get { return "UI_failandsuccess01"; }
    }
}
