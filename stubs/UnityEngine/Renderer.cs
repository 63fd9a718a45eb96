// Stand-in for Unity's Renderer: keeps its materials and flags; draws nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material m_SharedMaterial;
        private Material m_Material;

        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public bool receiveShadows = true;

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

        public Material sharedMaterial
        {
            get { return m_Material ?? m_SharedMaterial; }
            set { m_SharedMaterial = value; m_Material = null; }
        }

        public Material[] materials
        {
            get { return new[] { material }; }
            set { material = value.Length > 0 ? value[0] : null; }
        }

        public Material[] sharedMaterials
        {
            get { return new[] { sharedMaterial }; }
            set { sharedMaterial = value.Length > 0 ? value[0] : null; }
        }

        public bool isVisible
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }

        public Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }
}
