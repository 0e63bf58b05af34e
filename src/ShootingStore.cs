using System.Collections;
using System.Collections.Generic;

/// <summary>
/// In-game state around a load: whether the loaded scene is ready for the loading screen's tap.
/// </summary>
public class ShootingStore : UFStore<ShootingStore>
{
    /// <summary>
    /// Set once the router has loaded the scene; cleared before the next load starts.
    /// </summary>
    public static bool IsStartScene = false;

    public override IEnumerator Execute(UFAction action)
    {
        switch (action.Type)
        {
            case "Action_BeforeLoading":
                IsStartScene = false;
                LoadingUIHolder.IsTouch = false;
                break;
            // The router has loaded the scene before the stores see this action.
            case "Action_Loading":
                IsStartScene = true;
                break;
            case "Action_StartScene":
                AIContext.Instance.FinishGame = false;
                break;
        }
        yield return 0;
    }

    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
