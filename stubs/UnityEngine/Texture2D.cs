// Stand-in for Unity's Texture2D: keeps its pixels in memory (SetPixel/GetPixel, Apply, LoadImage keeps the bytes).
namespace UnityEngine
{
    public class Texture2D : Texture
    {
        private Color[] m_Pixels;
        private byte[] m_Encoded;

        public TextureFormat format = TextureFormat.RGBA32;

        public Texture2D(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = new Color[width * height];
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
        {
            this.format = format;
        }

        public static Texture2D whiteTexture
        {
            get
            {
                Texture2D t = new Texture2D(4, 4);
                t.SetPixels(Filled(Color.white));
                return t;
            }
        }

        public static Texture2D blackTexture
        {
            get
            {
                Texture2D t = new Texture2D(4, 4);
                t.SetPixels(Filled(Color.black));
                return t;
            }
        }

        private static Color[] Filled(Color c)
        {
            Color[] px = new Color[16];
            for (int i = 0; i < px.Length; i++)
            {
                px[i] = c;
            }
            return px;
        }

        public Color GetPixel(int x, int y)
        {
            return m_Pixels[Mathf.Clamp(y, 0, m_Height - 1) * m_Width + Mathf.Clamp(x, 0, m_Width - 1)];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
            {
                m_Pixels[y * m_Width + x] = color;
            }
        }

        public Color[] GetPixels()
        {
            return (Color[])m_Pixels.Clone();
        }

        public void SetPixels(Color[] colors)
        {
            m_Pixels = (Color[])colors.Clone();
        }

        public void Apply()
        {
        }

        public void Apply(bool updateMipmaps)
        {
        }

        public bool Resize(int width, int height)
        {
            m_Width = width;
            m_Height = height;
            m_Pixels = new Color[width * height];
            return true;
        }

        // The image is not decoded: the bytes are kept and the size stays as it was.
        public bool LoadImage(byte[] data)
        {
            m_Encoded = data;
            return data != null && data.Length > 0;
        }

        public byte[] EncodeToPNG()
        {
            return m_Encoded ?? new byte[0];
        }
    }
}
