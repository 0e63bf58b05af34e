/*
 * Shortcuts the UI holders call on a GameObject: a name search through its whole subtree, show and
 * hide through SetActive, and component lookups.
 */
using UnityEngine;

/// <summary>
/// Shortcuts on GameObject used by the UI holders.
/// </summary>
public static class GameObjectExtensions
{
    /// <summary>
    /// The first descendant with that name, searched depth-first; if there is none, falls back to
    /// go.transform.Find(name).
    /// </summary>
    public static GameObject FindChild(this GameObject go, string name)
    {
        Transform found = FindDescendant(go.transform, name);
        if (found != null)
        {
            return found.gameObject;
        }
        // This line is reached only when the name walk found nothing. Transform.Find also accepts
        // a slash path such as a/b, which the walk never matches.
        return go.transform.Find(name).gameObject;
    }

    private static Transform FindDescendant(Transform parent, string name)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            // Recursing before the next sibling makes the search depth-first. A match deep under
            // an earlier child wins over a direct child that comes later.
            Transform found = FindDescendant(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public static void Hide(this GameObject go)
    {
        go.SetActive(false);
    }

    public static void Show(this GameObject go)
    {
        go.SetActive(true);
    }

    public static UILabel UILabel(this GameObject go)
    {
        return go.GetComponent<UILabel>();
    }

    public static UISprite UISprite(this GameObject go)
    {
        return go.GetComponent<UISprite>();
    }

    public static T GetCachedComponent<T>(this GameObject go) where T : Component
    {
        return go.GetComponent<T>();
    }
}
