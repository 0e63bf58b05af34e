using System.Collections.Generic;

/// <summary>
/// Store of the cash dialog; no menu screen reads its state.
/// </summary>
public class CashStore : UFStore<CashStore>
{
    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
