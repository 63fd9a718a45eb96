// Stand-in for Unity's AssetBundle: holds the bytes it was made from; assets in it are looked up through Resources.
using System;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        internal byte[] m_Bytes;

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            AssetBundle ab = new AssetBundle();
            ab.m_Bytes = binary;
            return ab;
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            AssetBundle ab = LoadFromMemory(File.ReadAllBytes(path));
            ab.name = Path.GetFileName(path);
            return ab;
        }

        public static AssetBundle CreateFromMemoryImmediate(byte[] binary)
        {
            return LoadFromMemory(binary);
        }

        public static AssetBundle CreateFromFile(string path)
        {
            return LoadFromFile(path);
        }

        public Object LoadAsset(string name)
        {
            return Resources.Load(name);
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return Resources.Load<T>(name);
        }

        public Object LoadAsset(string name, Type type)
        {
            return Resources.Load(name, type);
        }

        public bool Contains(string name)
        {
            return LoadAsset(name) != null;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            m_Destroyed = true;
        }
    }
}
