using System.Collections.Generic;

/// <summary>
/// Store of the in-game level-up screen; no menu screen reads its state.
/// </summary>
public class LevelUpStore : UFStore<LevelUpStore>
{
    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
