// Stand-in for UnityEngine.Object: names, copying and destroying engine objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : (other == null && destroyed);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Only the name is returned; Unity's ToString adds the type in brackets, as in "Player
        /// (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            T copy = Instantiate(original);
            GameObject go = copy is Component c ? c.gameObject : copy as GameObject;
            if (go != null) go.transform.parent = parent;
            return copy;
        }

        /// <summary>
        /// Copies a GameObject tree (or the tree of a component's GameObject) into the scene.
        /// References that lead inside the copied tree are pointed at the copies.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = original is Component comp ? comp.gameObject : original as GameObject;
            // An object that is neither a GameObject nor a Component comes back as the same
            // instance here, whereas Unity returns a new copy of it, such as a new material.
            if (source == null) return original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyAsset(source, map);
            copy.name = source.name + "(Clone)";
            copy.EnterScene();
            return original is Component ? map[original] : copy;
        }

        /// <summary>Copies a tree outside the scene; map receives each original and its copy.</summary>
        internal static GameObject CopyAsset(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = CopyTree(source, null, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            }
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, true);
            go.activeSelf = source.activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.localRotation = source.transform.localRotation;
            if (parent != null) go.transform.AttachTo(parent);
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(nc);
                map[c] = nc;
            }
            foreach (var child in source.transform.children)
            {
                CopyTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(from.GetType()))
            {
                f.SetValue(to, CopyValue(f.GetValue(from), map));
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return value;
            if (value is Object o)
            {
                return map.TryGetValue(o, out var mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (value.GetType().IsValueType) return value;
            if (value.GetType().IsDefined(typeof(SerializableAttribute), false) && !(value is Delegate))
            {
                var copy = Activator.CreateInstance(value.GetType(), true);
                CopyFields(value, copy, map);
                return copy;
            }
            // A value of a class without Serializable, or a delegate, becomes null here, whereas
            // Unity leaves such a field as the copy's initializer set it.
            return null;
        }

        /// <summary>The fields Unity serializes: the public ones, not the engine's own.</summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            // Unlike Unity, public fields marked NonSerialized are copied and private fields
            // marked SerializeField are not; types in the UnityEngine namespace give no fields, so
            // a copied BoxCollider keeps a default center and size, which Unity would copy.
            for (Type t = type; t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsInitOnly) yield return f;
                }
            }
        }

        /// <summary>Removes the object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            Player.pendingDestroy.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go) go.DestroyNow();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }
    }
}
