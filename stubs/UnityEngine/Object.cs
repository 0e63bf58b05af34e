// Stand-in for Unity's UnityEngine.Object: the base of every engine object. Only the members the
// game calls: a name, the test "is it there" that Unity code writes as `if (obj)`, and
// DontDestroyOnLoad.
namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null);
        }

        /// <summary>
        /// Keeps a root object (or a component's object) alive across Application.LoadLevel.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            Scene.kept.Add(go);
        }
    }
}
