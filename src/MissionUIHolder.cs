/// <summary>
/// Mission map screen.
/// </summary>
public class MissionUIHolder : UFRootUIHolder<MissionUIHolder>
{
    protected override string RootName
    {
        get { return "UI_mission01"; }
    }
}
