/*
 * Sets up the UI_shopupgrade panel. Init finds the panel and its go_shop and close buttons.
 * Go_shop opens UI_shop01 and close opens UI_weapon01, each through a high-priority
 * Action_ShowWindow. Init then subscribes OnUpdate to UpgradeShopStore, though OnUpdate draws
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpgradeShopUIHolder : UFUIHolder<UpgradeShopUIHolder>
{
    private GameObject root;
    private GameObject go_shop;
    private GameObject close_button;


    // Init
    public override void Init()
    {
        //Find.
        GameObject uiRoot = GameObject.Find("UIRoot");
        this.root = uiRoot.FindChild("UI_shopupgrade");
        // The buttons are searched for under the panel, so root must be assigned before these
        // lookups.
        this.go_shop = GetRoot().FindChild("go_shop");
        this.close_button = GetRoot().FindChild("close_button");
        UIEventListener.Get(go_shop).onClick = (GameObject _go) =>
        {
            new UFAction("Action_ShowWindow").AddProp("currentShow", "UI_shop01").PriorityHigh().Dispatch();
        };

        UIEventListener.Get(close_button).onClick = (GameObject _go) =>
        {
            new UFAction("Action_ShowWindow").AddProp("currentShow", "UI_weapon01").PriorityHigh().Dispatch();
        };


        //UFStore Listener.
        UFStore<UpgradeShopStore>.Instance.AddChangeListener(OnUpdate);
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
