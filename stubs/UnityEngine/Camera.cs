// Stand-in for Unity's Camera: keeps the values set on it; renders nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public int cullingMask = -1;
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public bool orthographic;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float depth;
        public float aspect = 16f / 9f;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture;
        public bool useOcclusionCulling = true;
        public int eventMask = -1;

        private static readonly List<Camera> s_Cameras = new List<Camera>();

        public Camera()
        {
            s_Cameras.Add(this);
        }

        public static Camera main
        {
            get
            {
                foreach (Camera c in s_Cameras.ToArray())
                {
                    if (c == null)
                    {
                        s_Cameras.Remove(c);
                    }
                    else if (c.isActiveAndEnabled && c.gameObject.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public static Camera[] allCameras
        {
            get
            {
                s_Cameras.RemoveAll(c => c == null);
                return s_Cameras.FindAll(c => c.isActiveAndEnabled).ToArray();
            }
        }

        public static int allCamerasCount
        {
            get { return allCameras.Length; }
        }

        public float pixelWidth
        {
            get { return Screen.width * rect.width; }
        }

        public float pixelHeight
        {
            get { return Screen.height * rect.height; }
        }

        public void Render()
        {
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
        }

        // Orthographic mapping around the camera (enough for placing things; nothing is drawn).
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            float h = orthographicSize * 2f, w = h * aspect;
            return new Vector3(local.x / w + 0.5f, local.y / h + 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float h = orthographicSize * 2f, w = h * aspect;
            return transform.TransformPoint(new Vector3((position.x - 0.5f) * w, (position.y - 0.5f) * h, position.z));
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(origin, transform.forward);
        }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4,
    }
}
