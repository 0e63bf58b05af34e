using UnityEngine;

/// <summary>
/// Shows the halo effect on a button.
/// </summary>
public static class HaloManager
{
    public static void Play(GameObject go)
    {
        go.FindChild("halo").Show();
    }
}
