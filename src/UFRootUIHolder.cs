using UnityEngine;

/// <summary>
/// A screen whose widgets the menu layer does not draw: Init only finds its root, the object of
/// RootName under UIRoot, for the router to show and hide.
/// </summary>
public abstract class UFRootUIHolder<T> : UFUIHolder<T> where T : UFRootUIHolder<T>, new()
{
    private GameObject root;

    protected abstract string RootName { get; }

    public override void Init()
    {
        root = GameObject.Find("UIRoot").FindChild(RootName);
    }

    public override GameObject GetRoot()
    {
        return root;
    }
}
