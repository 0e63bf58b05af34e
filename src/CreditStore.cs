using System.Collections.Generic;

/// <summary>
/// Store of the credits dialog; no menu screen reads its state.
/// </summary>
public class CreditStore : UFStore<CreditStore>
{
    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
