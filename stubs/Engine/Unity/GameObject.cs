// Stand-in for the game engine's GameObject: a named node with components, found by path.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public string tag = "Untagged";

        internal readonly List<Component> components = new List<Component>();
        private bool _activeSelf = true;

        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene)
                EngineHost.Roots.Add(this);
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Unlike Unity, deactivating sends no OnDisable; it only lets OnEnable be sent again
        /// later.
        /// </summary>
        public void SetActive(bool value)
        {
            _activeSelf = value;
            if (value)
                AwakeTree();
            else
                ClearEnabled();
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T) AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            var component = (Component) Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            // Unity calls Awake on a component added to an active object at once; here not while a
            // scene loads or while the root is outside Roots.
            if (!EngineHost.LoadingScene && EngineHost.Roots.Contains(transform.root.gameObject))
                AwakeTree();
            return component;
        }

        /// <summary>
        /// Finds a root object by name, or a path below it: "/A/b" or "A/b".
        /// </summary>
        public static GameObject Find(string path)
        {
            var parts = path.TrimStart('/').Split(new[] { '/' }, 2);
            // Unity's Find skips inactive objects and searches all levels for a bare name; here a
            // bare name matches roots only, active or not.
            var root = EngineHost.Roots.FirstOrDefault(r => r != null && r.name == parts[0]);
            if (root == null || parts.Length == 1)
                return root;
            var child = root.transform.FindChild(parts[1]);
            return child == null ? null : child.gameObject;
        }

        /// <summary>
        /// Sends Awake and OnEnable to the active behaviours below this object that have not had
        /// them yet.
        /// </summary>
        internal void AwakeTree()
        {
            if (!activeInHierarchy)
                return;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Wake();
            foreach (var child in transform.children.ToList())
                child.gameObject.AwakeTree();
        }

        /// <summary>
        /// Lets the behaviours below this object get OnEnable again once it is active again.
        /// </summary>
        private void ClearEnabled()
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>())
                behaviour.enableSent = false;
            foreach (var child in transform.children)
                child.gameObject.ClearEnabled();
        }

        internal GameObject CloneTree(Transform parent)
        {
            var copy = new GameObject(name, parent == null) { tag = tag, _activeSelf = _activeSelf };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            foreach (var component in components.Where(c => c != transform))
            {
                var clone = (Component) component.CloneObject();
                clone.gameObject = copy;
                (clone as MonoBehaviour)?.ResetLifecycle();
                copy.components.Add(clone);
            }
            if (parent != null)
                copy.transform.SetParent(parent);
            foreach (var child in transform.children)
                child.gameObject.CloneTree(copy.transform);
            return copy;
        }

        /// <summary>
        /// Unlike Unity, no OnDisable or OnDestroy is sent.
        /// </summary>
        internal override void DestroyNow()
        {
            foreach (var child in transform.children.ToList())
                child.gameObject.DestroyNow();
            foreach (var component in components.ToList())
                component.DestroyNow();
            if (transform.parent != null)
                transform.parent.children.Remove(transform);
            EngineHost.Roots.Remove(this);
            destroyed = true;
        }
    }
}
