// Stand-in for the game engine's Transform: parent, children, positions without rotation or scale.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;

        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Transform root
        {
            get { return parent == null ? this : parent.root; }
        }

        public Vector3 position
        {
            // Unity adds in the parents' rotation and scale; here world position only sums local
            // positions.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// Unity's SetParent keeps world position by default; this keeps localPosition instead.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (parent != null)
                parent.children.Remove(this);
            else
                EngineHost.Roots.Remove(gameObject);
            parent = newParent;
            if (parent != null)
                parent.children.Add(this);
            else
                EngineHost.Roots.Add(gameObject);
        }

        /// <summary>
        /// Finds a descendant by a path of names, "a/b"; inactive objects are found too.
        /// </summary>
        public Transform FindChild(string path)
        {
            var current = this;
            foreach (var part in path.Split('/'))
            {
                current = current.children.FirstOrDefault(c => c.gameObject.name == part);
                if (current == null)
                    return null;
            }
            return current;
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            localEulerAngles = localEulerAngles + eulers;
        }

        internal override void DestroyNow()
        {
            destroyed = true;
        }
    }
}
