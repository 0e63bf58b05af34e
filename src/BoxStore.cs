using System.Collections.Generic;

/// <summary>
/// Store of the crate opening screen; no menu screen reads its state.
/// </summary>
public class BoxStore : UFStore<BoxStore>
{
    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
