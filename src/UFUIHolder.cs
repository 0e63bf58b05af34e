using UnityEngine;

/// <summary>
/// A screen's view: Init finds its objects in the loaded scene and joins the stores it draws;
/// GetRoot returns the object the router shows and hides.
/// </summary>
public abstract class UFUIHolder
{
    public abstract void Init();

    public abstract GameObject GetRoot();
}

/// <summary>
/// A holder of type T, with its one instance.
/// </summary>
public abstract class UFUIHolder<T> : UFUIHolder where T : UFUIHolder<T>, new()
{
    private static T instance;

    /// <summary>
    /// Made and Init'ed on first use.
    /// </summary>
    public static T Instance
    {
        get { return GetInstance(true); }
    }

    /// <summary>
    /// With init false the holder is only made: its objects are in a scene not loaded yet, and the
    /// router Inits it when that scene loads.
    /// </summary>
    public static T GetInstance(bool init)
    {
        if (instance == null)
        {
            instance = new T();
            if (init)
                instance.Init();
        }
        return instance;
    }
}
