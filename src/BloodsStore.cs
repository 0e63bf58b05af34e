using System.Collections.Generic;

/// <summary>
/// Store of the in-game health bar; no menu screen reads its state.
/// </summary>
public class BloodsStore : UFStore<BloodsStore>
{
    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
