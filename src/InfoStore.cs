/*
 * Holds the text for the UI_info panel. On Action_HandleViewInside_UI_info it copies the action's
 * txt prop into the bound txt field and emits a change, which lets InfoUIHolder show the text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InfoStore : UFStore<InfoStore>
{
    //Binding
    [Binding]
    private string txt;

    // Execute Action
    public override IEnumerator Execute(UFAction action)
    {
        switch (action.Type)
        {
            case "Action_HandleViewInside_UI_info":
                {
                    // If the txt prop is missing, the coroutine ends early and no change is
                    // emitted.
                    if (!action.Props.ContainsKey("txt")) yield break;
                    // The as cast gives null when the prop is not a string.
                    this.txt = action.Props["txt"] as string ;
                    yield return EmitChange();
                }
                break;
        }
    }


    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
