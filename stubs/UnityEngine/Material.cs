// Stand-in for Unity's Material: shader, main texture, color and named properties, kept as set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

        public Shader shader;
        public int renderQueue = 2000;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : "";
        }

        public Material(Material source)
        {
            shader = source.shader;
            renderQueue = source.renderQueue;
            name = source.name;
            foreach (KeyValuePair<string, object> p in source.m_Props)
            {
                m_Props[p.Key] = p.Value;
            }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Vector2 mainTextureOffset
        {
            get { return Get("_MainTex_ST_Offset", Vector2.zero); }
            set { m_Props["_MainTex_ST_Offset"] = value; }
        }

        public Vector2 mainTextureScale
        {
            get { return Get("_MainTex_ST_Scale", Vector2.one); }
            set { m_Props["_MainTex_ST_Scale"] = value; }
        }

        private T Get<T>(string name, T fallback)
        {
            object v;
            return m_Props.TryGetValue(name, out v) && v is T ? (T)v : fallback;
        }

        public bool HasProperty(string name)
        {
            return m_Props.ContainsKey(name);
        }

        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetColor(string name, Color value) { m_Props[name] = value; }
        public float GetFloat(string name) { return Get(name, 0f); }
        public void SetFloat(string name, float value) { m_Props[name] = value; }
        public int GetInt(string name) { return Get(name, 0); }
        public void SetInt(string name, int value) { m_Props[name] = value; }
        public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
        public void SetVector(string name, Vector4 value) { m_Props[name] = value; }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public void SetTexture(string name, Texture value) { m_Props[name] = value; }
    }
}
