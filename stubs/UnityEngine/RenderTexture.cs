// Stand-in for Unity's RenderTexture: keeps its size and settings; nothing is rendered into it.
namespace UnityEngine
{
    public class RenderTexture : Texture
    {
        public int depth;
        public RenderTextureFormat format = RenderTextureFormat.Default;
        public bool antiAliasing;

        public RenderTexture(int width, int height, int depth)
        {
            m_Width = width;
            m_Height = height;
            this.depth = depth;
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth)
        {
            this.format = format;
        }

        public static RenderTexture active { get; set; }

        public bool Create()
        {
            return true;
        }

        public void Release()
        {
        }

        public bool IsCreated()
        {
            return true;
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
        {
            return new RenderTexture(width, height, depthBuffer);
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
        }
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        Default = 7,
    }
}
