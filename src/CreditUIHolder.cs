/// <summary>
/// Credits dialog.
/// </summary>
public class CreditUIHolder : UFRootUIHolder<CreditUIHolder>
{
    protected override string RootName
    {
        get { return "UI_credit"; }
    }
}
