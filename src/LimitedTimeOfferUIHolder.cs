/// <summary>
/// Limited-time offer screen.
/// </summary>
public class LimitedTimeOfferUIHolder : UFRootUIHolder<LimitedTimeOfferUIHolder>
{
    protected override string RootName
    {
        get { return "UI_limitedtimeoffer01"; }
    }
}
