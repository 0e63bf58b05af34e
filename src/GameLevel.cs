using UnityEngine;

/// <summary>
/// Device tier: Low scenes ("*_Low") get the reduced menu.
/// </summary>
public enum GameLevelType
{
    High,
    Low
}

/// <summary>
/// Holds the device tier, taken from the scene name when the instance is made (High before any
/// scene is loaded).
/// </summary>
public class GameLevel
{
    private static GameLevel instance;

    public static GameLevel Instance
    {
        get { return instance ?? (instance = new GameLevel()); }
    }

    public GameLevelType gameLevelType;

    private GameLevel()
    {
        gameLevelType = Application.loadedLevelName != null && Application.loadedLevelName.EndsWith("_Low") ? GameLevelType.Low : GameLevelType.High;
    }
}
