/*
 * Sets up the UI_exit2 panel under UIRoot. Init finds the panel and its yes, no and moregames
 * buttons, then attaches a click handler to each. Yes notifies the Android side and quits the
 * application. No dispatches a high-priority Action_ShowWindow for UI_main01, and moregames calls
 * the Android more-games hook before doing the same. Init also registers OnUpdate with Exit2Store,
 * but that listener draws nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Exit2UIHolder : UFUIHolder<Exit2UIHolder>
{
    private GameObject root;
    private GameObject yes;
    private GameObject no;
    private GameObject moregames;


    // Init
    public override void Init()
    {
        //Find.
        GameObject uiRoot = GameObject.Find("UIRoot");
        this.root = uiRoot.FindChild("UI_exit2");
        // The buttons are searched for under the panel, so root must be assigned before these
        // lookups.
        this.yes = GetRoot().FindChild("yes");
        this.no = GetRoot().FindChild("no");
        this.moregames = GetRoot().FindChild("moregames");

        //Listener.
        UIEventListener.Get(yes).onClick = (GameObject _go) =>
        {
            // The Android side is notified before Application.Quit ends the app.
            AndroidJavaManager.CallOnQuit();
            Application.Quit();
        };

        UIEventListener.Get(no).onClick = (GameObject _go) =>
        {
            new UFAction("Action_ShowWindow").AddProp("currentShow", "UI_main01").PriorityHigh().Dispatch();
        };

        UIEventListener.Get(moregames).onClick = (GameObject _go) =>
        {
            AndroidJavaManager.MoreGames();
            new UFAction("Action_ShowWindow").AddProp("currentShow", "UI_main01").PriorityHigh().Dispatch();
        };
        //UFStore Listener.
        UFStore<Exit2Store>.Instance.AddChangeListener(OnUpdate);
    }


    // Listener
    private IEnumerator OnUpdate(Dictionary<string, object> state)
    {
        yield return 0;
    }


    // Implement
    public override GameObject GetRoot()
    {
        return this.root;
    }
}
