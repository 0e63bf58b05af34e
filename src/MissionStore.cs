using System.Collections.Generic;

/// <summary>
/// Store of the mission map; no menu screen reads its state.
/// </summary>
public class MissionStore : UFStore<MissionStore>
{
    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
