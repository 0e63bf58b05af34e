/*
 * Passes four menu requests to static methods of the same name on the game's Android plugin class,
 * all through one helper.
 */
using UnityEngine;

/// <summary>
/// Calls into the game's Android plugin.
/// </summary>
public static class AndroidJavaManager
{
    private const string ClassName = "com.game.plugin.AndroidJavaManager";

    private static void CallStatic(string method)
    {
        // Each call makes a fresh AndroidJavaClass handle, and no handle is kept between calls.
        new AndroidJavaClass(ClassName).CallStatic(method);
    }

    public static void CallOnQuit()
    {
        CallStatic("CallOnQuit");
    }

    public static void MoreGames()
    {
        CallStatic("MoreGames");
    }

    public static void ShowFeatureView()
    {
        CallStatic("ShowFeatureView");
    }

    public static void CloseFeatureView()
    {
        CallStatic("CloseFeatureView");
    }
}
