// Stand-in for Unity's Resources: loads views (.prefab text files), text assets, and blank placeholders for missing art,
// from AppContext.BaseDirectory/Resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        private static readonly string[] s_TextExtensions = { ".json", ".txt", ".xml", ".bytes", ".csv" };

        internal static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + "|" + Kind(systemTypeInstance).Name;
            Object cached;
            if (s_Cache.TryGetValue(key, out cached) && cached)
            {
                return Pick(cached, systemTypeInstance);
            }
            Object asset = LoadAsset(path, systemTypeInstance);
            if (asset != null)
            {
                s_Cache[key] = asset;
            }
            return Pick(asset, systemTypeInstance);
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Returns an operation without unloading anything, whereas Unity frees assets that
            // nothing references any more.
            return new AsyncOperation();
        }

        // What kind of asset a request stands for: a component request means a GameObject.
        private static Type Kind(Type t)
        {
            if (typeof(Component).IsAssignableFrom(t))
            {
                return typeof(GameObject);
            }
            return t;
        }

        private static Object Pick(Object asset, Type t)
        {
            if (asset is GameObject && typeof(Component).IsAssignableFrom(t))
            {
                return ((GameObject)asset).GetComponent(t);
            }
            return asset;
        }

        private static Object LoadAsset(string path, Type type)
        {
            string basePath = Path.Combine(Root, path.Replace('\\', '/'));
            Type kind = Kind(type);
            if ((kind == typeof(Object) || kind == typeof(GameObject)) && File.Exists(basePath + ".prefab"))
            {
                return PrefabLoader.Load(basePath + ".prefab", path);
            }
            if (kind == typeof(Object) || kind == typeof(TextAsset))
            {
                foreach (string ext in s_TextExtensions)
                {
                    if (File.Exists(basePath + ext))
                    {
                        TextAsset ta = new TextAsset(File.ReadAllBytes(basePath + ext));
                        ta.name = Path.GetFileName(path);
                        return ta;
                    }
                }
            }
            return Placeholder(path, kind);
        }

        // A blank stand-in for art that is not shipped.
        private static Object Placeholder(string path, Type kind)
        {
            // Unlike Unity, whose Resources.Load returns null when no asset exists at the path,
            // this hands back a new empty GameObject, a 2x2 Texture2D or a default instance for
            // most kinds; only text assets, abstract types and types without a public
            // parameterless constructor give null.
            string last = Path.GetFileName(path);
            if (kind == typeof(TextAsset))
            {
                Debug.LogWarning("Resources.Load: no text asset " + path);
                return null;
            }
            if (kind == typeof(Object) || kind == typeof(GameObject))
            {
                GameObject go = new GameObject(last, false);
                go.m_IsAsset = true;
                return go;
            }
            if (kind == typeof(Texture) || kind == typeof(Texture2D))
            {
                Texture2D tex = new Texture2D(2, 2);
                tex.name = path;
                return tex;
            }
            if (kind.IsAbstract || kind.GetConstructor(Type.EmptyTypes) == null)
            {
                return null;
            }
            Object o = (Object)Activator.CreateInstance(kind);
            o.name = last;
            return o;
        }
    }
}
