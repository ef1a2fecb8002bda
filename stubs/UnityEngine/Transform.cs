// Stand-in for the Unity engine's Transform: the parent and children of a GameObject, found by name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        readonly List<Transform> _children = new List<Transform>();

        public Transform parent { get; private set; }

        public int childCount { get { return _children.Count; } }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public void SetParent(Transform new_parent)
        {
            if (parent != null)
                parent._children.Remove(this);
            parent = new_parent;
            if (parent != null)
                parent._children.Add(this);
        }

        /// <summary>
        /// Follows a path such as "a/b/c", one child name a step; null when a step has no such child.
        /// </summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string step in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current._children)
                {
                    if (child.name == step)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                    return null;
                current = next;
            }
            return current;
        }
    }
}
