/// <summary>
/// Cash dialog for buying golds or bucks.
/// </summary>
public class CashHolder : UFRootUIHolder<CashHolder>
{
    protected override string RootName
    {
        get { return "UI_cash01"; }
    }
}
