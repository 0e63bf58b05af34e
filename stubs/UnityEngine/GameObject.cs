using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

// Stand-in for Unity's GameObject. The scene is blank, so whatever object, child or component the
// game looks up exists: it is made blank on its first lookup.
namespace UnityEngine
{
    public class GameObject : Object
    {
        public string tag = "Untagged";

        private bool active = true;

        private readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            this.transform = AddComponent<Transform>();
            Scene.roots.Add(this);
        }

        /// <summary>
        /// Finds an object by its path from the scene root ("UIRoot/UI_main01/setting_button"),
        /// making every missing part of the path.
        /// </summary>
        public static GameObject Find(string path)
        {
            var names = path.Split('/');
            var go = Scene.roots.FirstOrDefault(e => e.name == names[0]) ?? new GameObject(names[0]);
            foreach (var name in names.Skip(1))
            {
                go = go.transform.Find(name).gameObject;
            }
            return go;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            var go = Scene.roots.SelectMany(e => e.Tree()).FirstOrDefault(e => e.tag == tag);
            if (go == null)
            {
                go = new GameObject(tag);
                go.tag = tag;
            }
            return go;
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public void SetActiveRecursively(bool value)
        {
            foreach (var go in Tree())
            {
                go.active = value;
            }
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault() ?? AddComponent<T>();
        }

        /// <summary>
        /// Adds a new component; a MonoBehaviour's Awake runs at once, as Unity runs it.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            var component = Activator.CreateInstance<T>();
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            var awake = typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (component is MonoBehaviour && awake != null)
            {
                awake.Invoke(component, null);
            }
            return component;
        }

        /// <summary>
        /// This object and every descendant, depth-first.
        /// </summary>
        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            for (int i = 0; i < transform.childCount; i++)
            {
                foreach (var go in transform.GetChild(i).gameObject.Tree())
                {
                    yield return go;
                }
            }
        }
    }
}
