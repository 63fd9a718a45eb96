// Stand-in for Unity's Input: the mouse button is down for the frame after UnityHost.PressMouse; no keys or touches.
namespace UnityEngine
{
    public static class Input
    {
        internal static bool s_MouseDown;

        public static Vector3 mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        public static bool multiTouchEnabled = true;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_MouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && s_MouseDown;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && s_MouseDown;
        }

        public static int touchCount
        {
            get { return 0; }
        }

        public static Touch GetTouch(int index)
        {
            return new Touch();
        }

        public static bool anyKeyDown
        {
            get { return s_MouseDown; }
        }

        public static bool anyKey
        {
            get { return s_MouseDown; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key == KeyCode.Mouse0 && s_MouseDown;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return key == KeyCode.Mouse0 && s_MouseDown;
        }

        public static bool GetKey(KeyCode key)
        {
            return key == KeyCode.Mouse0 && s_MouseDown;
        }

        public static float GetAxis(string axisName)
        {
            return 0f;
        }
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
        public int tapCount;
        public TouchPhase phase;
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }
}
