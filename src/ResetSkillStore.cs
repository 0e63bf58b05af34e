using System.Collections.Generic;

/// <summary>
/// Store of the skill reset dialog; no menu screen reads its state.
/// </summary>
public class ResetSkillStore : UFStore<ResetSkillStore>
{
    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
