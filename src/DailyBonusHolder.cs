/// <summary>
/// Daily bonus dialog.
/// </summary>
public class DailyBonusHolder : UFRootUIHolder<DailyBonusHolder>
{
    protected override string RootName
    {
        get { return "UI_daliy01"; }
    }
}
