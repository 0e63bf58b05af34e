using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Shows the screens. As a link of the middleware chain it handles the show, back and loading
/// actions; as a store it emits the loading state that LoadingUIHolder draws.
/// </summary>
public class UIRouter : UFStore<UIRouter>, UFMiddleware
{
    [Binding]
    private string showAfterLoading;

    [Binding]
    private bool isShowTapToStart;

    [Binding]
    private bool isInGame;

    [Binding]
    private bool useTap;

    public string currentShow;

    /// <summary>
    /// The screens shown before the current one, the last on top.
    /// </summary>
    private Stack<string> history = new Stack<string>();

    /// <summary>
    /// Screen name to its holder and the scenes it may appear in, in routing order.
    /// </summary>
    private Dictionary<string, Tuple<UFUIHolder, string[]>> routes = new Dictionary<string, Tuple<UFUIHolder, string[]>>();

    public void Router(string name, UFUIHolder holder, string[] scenes)
    {
        routes[name] = new Tuple<UFUIHolder, string[]>(holder, scenes);
    }

    public string GetPrevShow()
    {
        return history.Count > 0 ? history.Peek() : null;
    }

    /// <summary>
    /// Whether the screen is routed for the loaded scene; no other screen is ever shown.
    /// </summary>
    public bool IsRouted(string name)
    {
        Tuple<UFUIHolder, string[]> route;
        return name != null && routes.TryGetValue(name, out route) && route.Item2.Contains(Application.loadedLevelName);
    }

    public bool Process(UFAction action)
    {
        switch (action.Type)
        {
            case "Action_ShowWindow":
                Show(action.Props["currentShow"] as string, action.Props, false, true);
                break;
            case "Action_ShowDialog":
            case "Action_ShowDialogWithAnim":
                Show(action.Props["currentShow"] as string, action.Props, true, true);
                break;
            case "Action_HistroyBack":
                if (history.Count > 0)
                    Show(history.Pop(), action.Props, false, false);
                break;
            case "Action_Loading":
                Load(action);
                break;
        }
        return true;
    }

    /// <summary>
    /// Shows the screen's root and hides the other routed roots (a dialog keeps the current screen
    /// under it), then emits and dispatches Action_HandleViewInside_ with the show's props.
    /// </summary>
    private void Show(string name, Dictionary<string, object> props, bool isDialog, bool remember)
    {
        if (!IsRouted(name))
            return;

        foreach (var route in routes)
        {
            var root = route.Value.Item1.GetRoot();
            if (root == null)
                continue;
            if (route.Key == name)
                root.Show();
            else if (!isDialog || route.Key != currentShow)
                root.Hide();
        }

        if (remember && currentShow != null && currentShow != name)
            history.Push(currentShow);
        currentShow = name;

        EmitChange();

        var inside = new UFAction("Action_HandleViewInside_" + name).PriorityHigh();
        foreach (var prop in props)
        {
            inside.AddProp(prop.Key, prop.Value);
        }
        inside.Dispatch();
    }

    /// <summary>
    /// Loads the scene (its _Low twin on Low devices) behind UI_loading01, Inits the holders routed
    /// for it, then waits for the tap or goes straight on to showAfterLoading.
    /// </summary>
    private void Load(UFAction action)
    {
        BindingUtils.Bind(action.Props, this);
        isShowTapToStart = false;
        GameContextModel.Instance.IsLoading = true;
        Show("UI_loading01", action.Props, false, true);

        var sceneName = action.Props["sceneName"] as string;
        Application.LoadLevel(GameLevel.Instance.gameLevelType == GameLevelType.Low ? sceneName + "_Low" : sceneName);

        foreach (var route in routes.Values.Where(e => e.Item2.Contains(Application.loadedLevelName)))
        {
            route.Item1.Init();
        }
        Show("UI_loading01", action.Props, false, true);
        GameContextModel.Instance.IsLoading = false;

        if (useTap)
        {
            isShowTapToStart = true;
            EmitChange();
        }
        else
        {
            Show(showAfterLoading, action.Props, false, true);
        }
    }

    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
