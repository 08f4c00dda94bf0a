// Stand-in for UnityEngine.GameObject: a node of the scene with its components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        bool activeCached;

        public bool activeSelf { get; internal set; } = true;

        public Transform transform { get; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        /// <summary>An asset (a loaded prefab) is outside the scene: it gets no messages.</summary>
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            transform = new Transform();
            Attach(transform);
            if (asset) return;
            Player.roots.Add(this);
            UpdateActive();
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeInHierarchy
        {
            get { return activeCached; }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            UpdateActive();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeCached && c is MonoBehaviour mb) mb.Activate();
            return c;
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeCached) return;
            foreach (var c in go.components)
            {
                if (!c.destroyed && c is T t) found.Add(t);
            }
            foreach (var child in go.transform.children) Collect(child.gameObject, includeInactive, found);
        }

        /// <summary>Calls the named method on every component that has one.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (var c in components.ToArray())
            {
                if (c.destroyed) continue;
                // Unity logs the missing-receiver error only when no component at all has the
                // method; here each component that lacks it, such as the Transform, logs one, so
                // RequireReceiver reports errors even when another component receives the message.
                if (!Messages.Call(c, methodName, value) && options == SendMessageOptions.RequireReceiver)
                {
                    Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
                }
            }
        }

        /// <summary>The first active object of that name in the scene, or the object at that path.</summary>
        public static GameObject Find(string name)
        {
            foreach (var root in Player.roots.ToArray())
            {
                GameObject found = root.FindActive(name);
                if (found != null) return found;
            }
            return null;
        }

        GameObject FindActive(string path)
        {
            if (!activeCached) return null;
            if (name == path) return this;
            if (path.Contains("/") && path.StartsWith(name + "/"))
            {
                Transform t = transform.Find(path.Substring(name.Length + 1));
                if (t != null && t.gameObject.activeCached) return t.gameObject;
            }
            foreach (var child in transform.children)
            {
                GameObject found = child.gameObject.FindActive(path);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>A copied tree joins the scene: it is registered and its active objects wake.</summary>
        internal void EnterScene()
        {
            MarkScene(this);
            if (transform.parent == null && !Player.roots.Contains(this)) Player.roots.Add(this);
            UpdateActive();
        }

        static void MarkScene(GameObject go)
        {
            go.isAsset = false;
            foreach (var child in go.transform.children) MarkScene(child.gameObject);
        }

        /// <summary>Works out whether the object is active in the scene and sends the messages of a change.</summary>
        internal void UpdateActive()
        {
            bool now = !isAsset && !destroyed && activeSelf
                && (transform.parent == null || transform.parent.gameObject.activeCached);
            if (now != activeCached)
            {
                activeCached = now;
                foreach (var c in components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || c.destroyed) continue;
                    if (now) mb.Activate();
                    else mb.Deactivate();
                }
            }
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.UpdateActive();
            }
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            transform.Detach();
            Player.roots.Remove(this);
            DestroyTree();
        }

        void DestroyTree()
        {
            foreach (var c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !c.destroyed) mb.Deactivate();
            }
            activeCached = false;
            foreach (var c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !c.destroyed) mb.Kill();
                c.destroyed = true;
            }
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            destroyed = true;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                mb.Deactivate();
                mb.Kill();
            }
            c.destroyed = true;
            components.Remove(c);
        }
    }
}
