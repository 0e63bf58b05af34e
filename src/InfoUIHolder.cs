/*
 * Drives the UI_info panel. Init finds the panel, its close button and its txtcontent label. The
 * close button is made to dispatch a high-priority Action_HistroyBack, and OnUpdate is subscribed
 * to InfoStore. On every store change, OnUpdate runs BindingUtils.Bind on the state and then
 * writes txt to the label. The label therefore shows whatever that bind leaves in txt.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InfoUIHolder : UFUIHolder<InfoUIHolder>
{

    // Store the binding
    [Binding]
    private string txt;

    private GameObject root;
    private GameObject txtcontent;
    private GameObject close_button;


    // Init
    public override void Init()
    {
        //Find.
        GameObject uiRoot = GameObject.Find("UIRoot");
        this.root = uiRoot.FindChild("UI_info");
        this.close_button = GetRoot().FindChild("close_button");
        this.txtcontent = GetRoot().FindChild("txtcontent");

        //Listener.
        UIEventListener.Get(close_button).onClick = (GameObject _go) =>
        {
            new UFAction("Action_HistroyBack").PriorityHigh().Dispatch();
        };

        //UFStore Listener.
        UFStore<InfoStore>.Instance.AddChangeListener(OnUpdate);
    }


    // Listener
    private IEnumerator OnUpdate(Dictionary<string, object> state)
    {
        //Bind
        BindingUtils.Bind(state, this);

        //txtcontent
        this.txtcontent.UILabel().text = txt;
        yield return 0;
    }


    // Implement
    public override GameObject GetRoot()
    {
        return this.root;
    }
}
