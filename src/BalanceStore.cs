using System.Collections.Generic;

/// <summary>
/// Store of the in-game result screen; no menu screen reads its state.
/// </summary>
public class BalanceStore : UFStore<BalanceStore>
{
    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
