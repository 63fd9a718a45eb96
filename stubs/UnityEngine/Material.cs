// Stand-in for Unity's Material: shader, color and named colors, kept as set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

        public Shader shader;
        /// <summary>
        /// This starts at 2000 whatever the shader, whereas in Unity a material reports its
        /// shader's queue until a queue is set.
        /// </summary>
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

        private T Get<T>(string name, T fallback)
        {
            object v;
            return m_Props.TryGetValue(name, out v) && v is T ? (T)v : fallback;
        }

        public Color GetColor(string name) { return Get(name, Color.white); }
        public void SetColor(string name, Color value) { m_Props[name] = value; }
    }
}
