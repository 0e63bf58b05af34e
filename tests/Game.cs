using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// The program's singletons live for the process: every test runs in one collection, one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: the Menu scene is loaded and FluxMenu added once; a test resets
/// the player and then clicks or dispatches as the program would.
/// </summary>
public static class Game
{
    /// <summary>
    /// What the start showed, read before any test ran.
    /// </summary>
    public static readonly string StartScreen, StartGolds;
    public static readonly bool StartMusic;
    public static readonly int StartNotification;

    public static Dictionary<string, object> ShopState, WeaponState;

    static Game()
    {
        Application.LoadLevel("Menu");
        new GameObject("FluxMenu").AddComponent<FluxMenu>();
        StartScreen = UIRouter.Instance.currentShow;
        StartGolds = Label("UI_main01/txtgolds");
        StartMusic = SoundManager.Instance.m_startmenu.isPlaying;
        StartNotification = PlayerPrefs.GetInt("notification_option");
        ShopStore.Instance.AddChangeListener(state => Keep(() => ShopState = state));
        WeaponStore.Instance.AddChangeListener(state => Keep(() => WeaponState = state));
    }

    private static IEnumerator Keep(Action keep)
    {
        keep();
        yield break;
    }

    /// <summary>
    /// A new player in the Menu scene on a High device.
    /// </summary>
    public static GameContextModel Reset()
    {
        var context = GameContextModel.Instance;
        var fresh = new GameContextModel();
        foreach (var field in typeof(GameContextModel).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            field.SetValue(context, field.GetValue(fresh));
        }
        context.game_setup_time = DateTime.Now.ToString();
        GameContextModel.DailyCanShow = false;
        GameContextModel.IsShowingDailyBonus = false;
        GameLevel.Instance.gameLevelType = GameLevelType.High;
        if (Application.loadedLevelName != "Menu")
        {
            Load("Menu", "UI_main01", false);
        }
        Dispatch("Action_WeaponStateClear");
        return context;
    }

    public static void Load(string scene, string showAfterLoading, bool useTap)
    {
        new UFAction("Action_Loading").AddProp("showAfterLoading", showAfterLoading).AddProp("sceneName", scene)
            .AddProp("useTap", useTap).AddProp("isInGame", useTap).Dispatch();
    }

    /// <summary>
    /// Dispatches an action with props given as key, value, key, value...
    /// </summary>
    public static void Dispatch(string type, params object[] props)
    {
        var action = new UFAction(type);
        for (int i = 0; i < props.Length; i += 2)
        {
            action.AddProp((string)props[i], props[i + 1]);
        }
        action.Dispatch();
    }

    public static void Show(string screen)
    {
        Dispatch("Action_ShowWindow", "currentShow", screen);
    }

    public static string Screen
    {
        get { return UIRouter.Instance.currentShow; }
    }

    public static ItemInfoModel Item(string id)
    {
        return StaticDataManager.Instance.ItemInfo.Data.Find(e => e.ID == id);
    }

    /// <summary>
    /// An object by its path under UIRoot.
    /// </summary>
    public static GameObject Find(string path)
    {
        return GameObject.Find("UIRoot/" + path);
    }

    /// <summary>
    /// Shows the screen, taps one of its buttons and returns the screen shown then.
    /// </summary>
    public static string ShowAndClick(string screen, string button)
    {
        Show(screen);
        Click(screen + "/" + button);
        return Screen;
    }

    public static void Click(string path)
    {
        UICamera.Click(Find(path));
    }

    public static string Label(string path)
    {
        return Find(path).UILabel().text;
    }

    public static string Sprite(string path)
    {
        return Find(path).UISprite().spriteName;
    }

    public static bool Active(string path)
    {
        return Find(path).activeInHierarchy;
    }
}
