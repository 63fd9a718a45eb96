// Stand-in for Unity's Renderer: keeps its material; draws nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material m_SharedMaterial;
        private Material m_Material;

        // The renderer's own copy of its material (made on first use, as in Unity).
        public Material material
        {
            get
            {
                if (m_Material == null)
                {
                    m_Material = m_SharedMaterial != null ? new Material(m_SharedMaterial) : new Material((Shader)null);
                }
                return m_Material;
            }
            set { m_Material = value; m_SharedMaterial = value; }
        }
    }
}
