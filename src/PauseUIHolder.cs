/*
 * Drives the pause panel found under UIRoot. Init must run first: it looks up the panel's widgets,
 * wires the back, resume and restart buttons to dispatched actions, and subscribes to PauseStore.
 * OnUpdate then binds the store's state and redraws the mission day, the three task rows and their
 * stars.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UFrame.MV;

public class PauseUIHolder : UFUIHolder<PauseUIHolder>
{
    GameObject root;
    
    GameObject back;
    GameObject resume;
    GameObject restart;
    GameObject txtmissionname;
    GameObject txttaskvalue1;
    GameObject txttaskvalue2;
    GameObject txttaskvalue3;
    GameObject txttaskname1;
    GameObject txttaskname2;
    GameObject txttaskname3;
    GameObject star1;
    GameObject star2;
    GameObject star3;

    /// <summary>
    /// Set by BindingUtils.Bind in OnUpdate; the names match the fields PauseStore binds.
    /// </summary>
    [Binding]TaskInfoModel task1;
    [Binding]TaskInfoModel task2;
    [Binding]TaskInfoModel task3;
    [Binding]int taskNum1;
    [Binding]int taskNum2;
    [Binding]int taskNum3;
    
    public override void Init()
    {
        GameObject UIRoot = GameObject.Find("UIRoot");
        root = UIRoot.FindChild("UI_pause01");
        

        back = root.FindChild("back_button");
        resume = root.FindChild("resume_button");
        restart = root.FindChild("restart_button");
        txtmissionname = root.FindChild("txtmissionname");

        // Each row task01 to task03 has its own txttaskvalue, txttaskname and star children.
        txttaskvalue1 = root.FindChild("task01").FindChild("txttaskvalue");
        txttaskvalue2 = root.FindChild("task02").FindChild("txttaskvalue");
        txttaskvalue3 = root.FindChild("task03").FindChild("txttaskvalue");

        txttaskname1 = root.FindChild("task01").FindChild("txttaskname");
        txttaskname2 = root.FindChild("task02").FindChild("txttaskname");
        txttaskname3 = root.FindChild("task03").FindChild("txttaskname");
        
        star1 = root.FindChild("task01").FindChild("star");
        star2 = root.FindChild("task02").FindChild("star");
        star3 = root.FindChild("task03").FindChild("star");

        // Back marks the game finished, refreshes the mission maps, then loads the Menu scene and
        // shows UI_mission01 afterwards.
        UIEventListener.Get(back).onClick = (GameObject go) =>
        {
            AIContext.Instance.FinishGame = true;
            new UFAction("Action_FlashMissionMaps").PriorityHigh().Dispatch();
            
            new UFAction("Action_BeforeLoading").PriorityHigh().Dispatch();
            new UFAction("Action_Loading").AddProp("showAfterLoading", "UI_mission01").AddProp("sceneName", "Menu").AddProp("useTap", false).AddProp("isInGame", false).PriorityHigh().Dispatch();
        };

        // Resume only switches the visible window back to UI_shooting01, with no reload and no
        // change to FinishGame.
        UIEventListener.Get(resume).onClick = (GameObject go) =>
        {
            new UFAction("Action_ShowWindow").AddProp("currentShow", "UI_shooting01").Dispatch();
        };

        // Restart reloads the Main scene in-game with tap enabled, but skips the mission map
        // refresh.
        UIEventListener.Get(restart).onClick = (GameObject go) =>
        {
            AIContext.Instance.FinishGame = true;
            
            new UFAction("Action_BeforeLoading").PriorityHigh().Dispatch();
            new UFAction("Action_Loading").AddProp("showAfterLoading", "UI_shooting01").AddProp("sceneName", "Main").AddProp("useTap", true).AddProp("isInGame", true).PriorityHigh().Dispatch();
        };

        PauseStore.Instance.AddChangeListener(OnUpdate);
    }

    public IEnumerator OnUpdate(Dictionary<string,object> state)
    {
        BindingUtils.Bind(state, this);

        // The day is the 1-based position of the current mission ID in the MissionInfo data. For
        // example, index 2 shows "DAY 3"; an ID that is not found gives index -1, so "DAY 0".
        txtmissionname.UILabel().text = "DAY " + (StaticDataManager.Instance.MissionInfo.Data.Select(e => e.ID).ToList().IndexOf(GameContextModel.Instance.current_mission_ID) + 1);

        txttaskname1.UILabel().text = task1.description;
        txttaskname2.UILabel().text = task2.description;
        txttaskname3.UILabel().text = task3.description;

        // Shows progress over target, for example "7/10". The store's cap keeps the left number no
        // larger than the right.
        txttaskvalue1.UILabel().text = taskNum1 + "/" + task1.num;
        txttaskvalue2.UILabel().text = taskNum2 + "/" + task2.num;
        txttaskvalue3.UILabel().text = taskNum3 + "/" + task3.num;

        // Uses star03 when AIContext.compile returns true for the task's condition, otherwise
        // star04.
        star1.UISprite().spriteName = AIContext.Instance.compile(task1.condition) ? "star03" : "star04";
        star2.UISprite().spriteName = AIContext.Instance.compile(task2.condition) ? "star03" : "star04";
        star3.UISprite().spriteName = AIContext.Instance.compile(task3.condition) ? "star03" : "star04";
        
        // All drawing happens on the first MoveNext, before this single yield.
        yield return 0;
    }

    public override GameObject GetRoot()
    {
        return root;
    }
}
