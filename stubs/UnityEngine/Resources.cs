// Stand-in for UnityEngine.Resources: "UI/X" builds the prefab written in Resources/UI/X.txt,
// "Config/x" gives Resources/Config/x.txt as a TextAsset, and any other path (art, effects) gives a
// blank placeholder of that name, since art is not shipped.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            Object asset = Load(path, typeof(T));
            if (asset is T found) return found;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(typeof(T))) return go.GetComponent<T>();
            return null;
        }

        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(Root, path + ".txt");
            if (path.StartsWith("UI/") || path.StartsWith("Config/"))
            {
                if (loaded.TryGetValue(path, out var cached)) return cached;
                if (!File.Exists(file)) return null;
                Object asset;
                if (path.StartsWith("UI/")) asset = PrefabText.Build(Path.GetFileName(path), File.ReadAllText(file));
                else asset = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
                loaded[path] = asset;
                return asset;
            }
            // Placeholders are made anew on each call, so two loads of one path give different
            // objects, unlike Unity, which returns the same loaded asset.
            if (typeof(Texture).IsAssignableFrom(type)) return new Texture { name = path };
            if (type.IsAssignableFrom(typeof(GameObject))) return new GameObject(path, true);
            return null;
        }
    }
}
