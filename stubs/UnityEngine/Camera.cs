// Stand-in for Unity's Camera: keeps the values set on it; renders nothing.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;
        public float fieldOfView = 60f;
        public RenderTexture targetTexture;
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
    }
}
