// Stand-ins for Unity's Component, Behaviour and Collider: parts attached to a GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// A touch reaches an object only while its collider is enabled (see UICamera.Click).
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
    }
}
