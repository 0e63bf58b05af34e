using System.Collections.Generic;

// Stand-in for the loaded Unity scene. The scene is blank: it holds only the root objects that
// lookups have made. Application.LoadLevel replaces it with a new blank one.
namespace UnityEngine
{
    internal static class Scene
    {
        internal static List<GameObject> roots = new List<GameObject>();

        internal static HashSet<GameObject> kept = new HashSet<GameObject>();

        internal static void Load()
        {
            roots.RemoveAll(e => !kept.Contains(e));
        }
    }
}
