using System;
using UnityEngine;

/// <summary>
/// The host's part, which Unity plays in the game: loads the scene named by the first argument
/// (default Menu) and adds FluxMenu, whose Awake starts the game. Then each line
/// "click &lt;path from the scene root&gt;" read from standard input is a touch. After the start and
/// after each line it prints the screen shown and its active objects.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Application.LoadLevel(args.Length > 0 ? args[0] : "Menu");
        new GameObject("FluxMenu").AddComponent<FluxMenu>();
        PrintScreen();

        string line;
        while (!Application.HasQuit && (line = Console.ReadLine()) != null)
        {
            if (line.StartsWith("click "))
            {
                UICamera.Click(GameObject.Find(line.Substring("click ".Length).Trim()));
            }
            PrintScreen();
        }
    }

    private static void PrintScreen()
    {
        var screen = UIRouter.Instance.currentShow;
        Console.WriteLine("screen: " + screen);
        // The loading screen is the one screen outside UIRoot.
        var path = (screen == "UI_loading01" ? "UIRootLoading/" : "UIRoot/") + screen;
        PrintTree(GameObject.Find(path).transform, path);
    }

    private static void PrintTree(Transform parent, string path)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            var go = parent.GetChild(i).gameObject;
            if (!go.activeInHierarchy)
                continue;
            var childPath = path + "/" + go.name;
            var text = go.GetComponent<UILabel>().text;
            var sprite = go.GetComponent<UISprite>().spriteName;
            Console.WriteLine("  " + childPath + (text != null ? " = \"" + text + "\"" : sprite != null ? " [" + sprite + "]" : ""));
            PrintTree(go.transform, childPath);
        }
    }
}
