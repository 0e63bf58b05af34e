using System.Collections.Generic;
using System.Linq;

// Stand-in for Unity's Transform: a position and the parent/children tree of the scene.
namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;

        private Transform parentTransform;

        private readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                else
                    Scene.roots.Remove(gameObject);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                else
                    Scene.roots.Add(gameObject);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// The direct child of that name; the scene is blank, so a missing one is made.
        /// </summary>
        public Transform Find(string name)
        {
            var child = children.FirstOrDefault(e => e.gameObject.name == name);
            if (child == null)
            {
                child = new GameObject(name).transform;
                child.parent = this;
            }
            return child;
        }
    }
}
