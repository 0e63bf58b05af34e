using System.Collections.Generic;

/// <summary>
/// Store of the limited-time offer screen; no menu screen reads its state.
/// </summary>
public class LimitedTimeOfferStore : UFStore<LimitedTimeOfferStore>
{
    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
