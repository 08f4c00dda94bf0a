// Stand-in for UnityEngine.Transform: the object's place in the tree and its local position.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            // Setting the parent leaves the local position, scale and rotation unchanged, unlike
            // Unity, whose parent setter keeps the world position and so changes the local values.
            set
            {
                if (parentTransform == value) return;
                Detach();
                if (value == null)
                {
                    if (!gameObject.isAsset) Player.roots.Add(gameObject);
                }
                else
                {
                    Player.roots.Remove(gameObject);
                    AttachTo(value);
                    if (!value.gameObject.isAsset && gameObject.isAsset) gameObject.EnterScene();
                }
                gameObject.UpdateActive();
            }
        }

        internal void AttachTo(Transform newParent)
        {
            parentTransform = newParent;
            newParent.children.Add(this);
        }

        internal void Detach()
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = null;
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>The child of that name, or the descendant at a path such as "a/b".</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(c => c.name == part);
                if (current == null) return null;
            }
            return current;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }
}
