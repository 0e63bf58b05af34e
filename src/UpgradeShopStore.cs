/*
 * Backs the UI_shopupgrade panel with an empty state. Its only handled action,
 * Action_HandleViewInside_UI_shopupgrade, just emits a change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpgradeShopStore : UFStore<UpgradeShopStore>
{
    // Execute Action
    public override IEnumerator Execute(UFAction action)
    {

        switch (action.Type)
        {
            case "Action_HandleViewInside_UI_shopupgrade":
                {
                    yield return EmitChange();
                }
                break;
        }

        // Every action reaches this point, including the matched one after its EmitChange.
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
