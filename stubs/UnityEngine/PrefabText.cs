// Part of the engine stand-in: builds a prefab from its text form (see the README).
// One object a line, two spaces of indent a level: "name: Component ... field=value ...";
// a leading '-' starts the object inactive; "name: @UI/Other" copies another prefab there.
// A reference field set as field=name gets the object of that name (a list or array field,
// field=a,b, those objects). Reference fields that no field= sets are bound by name: the object
// named like the field, first below the component's own object, then in the whole prefab; an
// array gets that object's children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    internal static class PrefabText
    {
        static readonly Regex token = new Regex("\\S+=\"[^\"]*\"|\\S+");

        internal static GameObject Build(string prefabName, string text)
        {
            var stack = new List<GameObject>();
            var settings = new List<(GameObject go, string key, string value)>();
            var nested = new HashSet<Component>();
            GameObject root = null;
            foreach (string raw in text.Replace("\r", "").Split('\n'))
            {
                string line = raw.TrimEnd();
                string trimmed = line.TrimStart();
                if (trimmed.Length == 0 || trimmed.StartsWith("#")) continue;
                // Two spaces make one level, and odd counts round down, so three leading spaces
                // give depth 1.
                int depth = (line.Length - trimmed.Length) / 2;
                bool inactive = trimmed.StartsWith("-");
                if (inactive) trimmed = trimmed.Substring(1);
                int colon = trimmed.IndexOf(':');
                string name = colon < 0 ? trimmed : trimmed.Substring(0, colon).Trim();
                string rest = colon < 0 ? "" : trimmed.Substring(colon + 1);

                GameObject go = null;
                var parts = token.Matches(rest).Select(m => m.Value).ToList();
                // Each '@' token makes a copy to stand as this object, and the last copy is kept;
                // copied components go into nested so that name binding skips them.
                foreach (string part in parts.Where(p => p.StartsWith("@")))
                {
                    var map = new Dictionary<Object, Object>();
                    go = Object.CopyAsset((GameObject)Resources.Load(part.Substring(1)), map);
                    foreach (var copied in map.Values.OfType<Component>()) nested.Add(copied);
                }
                if (go == null) go = new GameObject(name, true);
                go.name = depth == 0 ? prefabName : name;
                go.activeSelf = !inactive;
                // stack[depth - 1] is the latest object one level up; a line indented two levels
                // past the line before it has no entry there and throws.
                if (depth > 0) go.transform.AttachTo(stack[depth - 1].transform);
                else root = go;
                if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go);

                foreach (string part in parts.Where(p => !p.StartsWith("@")))
                {
                    int eq = part.IndexOf('=');
                    if (eq > 0)
                    {
                        settings.Add((go, part.Substring(0, eq), part.Substring(eq + 1).Trim('"')));
                        continue;
                    }
                    Type type = typeof(Object).Assembly.GetType(part) ?? typeof(Object).Assembly.GetType("UnityEngine." + part);
                    if (type == null || !typeof(Component).IsAssignableFrom(type))
                    {
                        throw new ArgumentException("prefab " + prefabName + ": no component type " + part);
                    }
                    go.Attach((Component)Activator.CreateInstance(type, true));
                }
            }

            // Records what field= set, so the name binding below leaves it alone.
            var set = new HashSet<(Component, string)>();
            foreach (var (go, key, value) in settings)
            {
                set.Add(Apply(go, key, value, prefabName, root));
            }
            foreach (GameObject go in All(root))
            {
                foreach (Component c in go.components)
                {
                    if (c is Transform || nested.Contains(c)) continue;
                    foreach (FieldInfo f in Object.SerializedFields(c.GetType()))
                    {
                        if (set.Contains((c, f.Name))) continue;
                        object bound = Bind(f.FieldType, f.Name, go, root);
                        if (bound != null) f.SetValue(c, bound);
                    }
                }
            }
            return root;
        }

        static (Component, string) Apply(GameObject go, string key, string value, string prefabName, GameObject root)
        {
            // Components are tried in order, and the first one with a public field, or else a
            // writable public property, of that name takes the value.
            foreach (Component c in go.components)
            {
                FieldInfo f = c.GetType().GetField(key, BindingFlags.Instance | BindingFlags.Public);
                Type element = f == null ? null : f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType.IsGenericType ? f.FieldType.GetGenericArguments()[0] : null;
                if (element != null && IsReference(element))
                {
                    var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                    foreach (string n in value.Split(',')) list.Add(Pick(Find(n, root, root, element == typeof(GameObject) ? null : element), element));
                    f.SetValue(c, f.FieldType.IsArray ? list.GetType().GetMethod("ToArray").Invoke(list, null) : list);
                    return (c, key);
                }
                if (f != null)
                {
                    f.SetValue(c, IsReference(f.FieldType) && !value.StartsWith("@")
                        ? Pick(Find(value, root, root, f.FieldType == typeof(GameObject) ? null : f.FieldType), f.FieldType)
                        : Convert(value, f.FieldType));
                    return (c, key);
                }
                PropertyInfo p = c.GetType().GetProperty(key, BindingFlags.Instance | BindingFlags.Public);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(c, Convert(value, p.PropertyType));
                    return (c, key);
                }
            }
            throw new ArgumentException("prefab " + prefabName + ": no field " + key + " on " + go.name);
        }

        static object Convert(string value, Type type)
        {
            if (value.StartsWith("@"))
            {
                var asset = (GameObject)Resources.Load(value.Substring(1));
                return type == typeof(GameObject) || type == typeof(Object) ? asset : (object)asset.GetComponent(type);
            }
            if (type == typeof(string)) return value;
            if (type.IsEnum) return Enum.Parse(type, value);
            if (type.IsArray)
            {
                // An empty value gives an empty array; "3,4" gives two elements, each converted
                // alone.
                string[] items = value.Length == 0 ? new string[0] : value.Split(',');
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(Convert(items[i], type.GetElementType()), i);
                return array;
            }
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        static bool IsReference(Type type)
        {
            return type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
        }

        static object Bind(Type type, string name, GameObject own, GameObject root)
        {
            Type element = type.IsArray ? type.GetElementType()
                : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                if (!IsReference(element)) return null;
                GameObject holder = Find(name, own, root, null);
                if (holder == null) return null;
                var items = holder.transform.children.Select(t => Pick(t.gameObject, element)).ToArray();
                if (type.IsArray)
                {
                    var array = Array.CreateInstance(element, items.Length);
                    for (int i = 0; i < items.Length; i++) array.SetValue(items[i], i);
                    return array;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in items) list.Add(item);
                return list;
            }
            if (!IsReference(type)) return null;
            GameObject found = Find(name, own, root, type);
            return found == null ? null : Pick(found, type);
        }

        static object Pick(GameObject go, Type type)
        {
            return type == typeof(GameObject) ? go : (object)go.GetComponent(type);
        }

        static GameObject Find(string name, GameObject own, GameObject root, Type type)
        {
            Func<GameObject, bool> match = g => g.name == name && (type == null || Pick(g, type) != null);
            // Skip(1) leaves the own object out of the first search; both searches are breadth
            // first, so the shallower of two same-named matches wins.
            return All(own).Skip(1).FirstOrDefault(match) ?? All(root).FirstOrDefault(match);
        }

        /// <summary>The object and its descendants, breadth first.</summary>
        static IEnumerable<GameObject> All(GameObject top)
        {
            var queue = new Queue<GameObject>();
            queue.Enqueue(top);
            while (queue.Count > 0)
            {
                GameObject go = queue.Dequeue();
                yield return go;
                foreach (var child in go.transform.children) queue.Enqueue(child.gameObject);
            }
        }
    }
}
