// Stand-in for Unity's Input: the mouse button is down for the frame after UnityHost.PressMouse; no keys or touches.
namespace UnityEngine
{
    public static class Input
    {
        internal static bool s_MouseDown;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && s_MouseDown;
        }
    }
}
