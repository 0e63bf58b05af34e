/// <summary>
/// Dialog confirming a skill reset.
/// </summary>
public class ResetSkillHolder : UFRootUIHolder<ResetSkillHolder>
{
    protected override string RootName
    {
        get { return "UI_resetskill01"; }
    }
}
