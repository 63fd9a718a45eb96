// Stand-in for Unity's RenderTexture: keeps its size and settings; nothing is rendered into it.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public int depth;

        public RenderTexture(int width, int height, int depth)
        {
            m_Width = width;
            m_Height = height;
            this.depth = depth;
        }
    }
}
