/*
 * Backs the UI_exit2 panel with an empty state. Execute reacts only to
 * Action_HandleViewInside_UI_exit2, and only by emitting a change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Exit2Store : UFStore<Exit2Store>
{
    // Execute Action
    public override IEnumerator Execute(UFAction action)
    {

        switch (action.Type)
        {
            case "Action_HandleViewInside_UI_exit2":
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
