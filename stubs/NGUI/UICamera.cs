// Stand-in for NGUI's UICamera: the event source of the UI. There is no screen or raycast here:
// the Player and the tests name the object that is clicked, pressed, released or dragged.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    // Fired for every click, after the clicked object's own handlers.
    public static VoidDelegate onClick;

    // The object under the pointer and the object clicked last.
    public static GameObject hoveredObject;
    public static GameObject selectedObject;

    // A click on go: the mouse button is down for the next frame; if go is active and its collider
    // (if it has one) is enabled, its UIToggle toggles, its UIButton (if enabled) runs onClick, its
    // UIEventListener.onClick runs and its other scripts get an OnClick message, in that order; then
    // the onClick hook. An object that cannot be hit (null, inactive, collider off) leaves only the
    // mouse flag and onClick(null).
    public static void Click(GameObject go)
    {
        UnityHost.PressMouse();
        if (!CanHit(go)) go = null;
        hoveredObject = go;
        selectedObject = go;
        if (go != null)
        {
            UIToggle toggle = go.GetComponent<UIToggle>();
            if (toggle != null) toggle.HandleClick();
            UIButton button = go.GetComponent<UIButton>();
            if (button != null) button.HandleClick();
            UIEventListener listener = go.GetComponent<UIEventListener>();
            if (listener != null && listener.onClick != null) listener.onClick(go);
            go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        }
        if (onClick != null) onClick(go);
    }

    // A press (pressed true) or a release (false) on go: its UIEventListener.onPress runs, if go can be hit.
    public static void Press(GameObject go, bool pressed)
    {
        UIEventListener listener = HitListener(go);
        if (listener != null && listener.onPress != null) listener.onPress(go, pressed);
    }

    // A drag by delta over go: its UIEventListener.onDrag runs, if go can be hit.
    public static void Drag(GameObject go, Vector2 delta)
    {
        UIEventListener listener = HitListener(go);
        if (listener != null && listener.onDrag != null) listener.onDrag(go, delta);
    }

    // go's UIEventListener, or null when go has none or cannot be hit.
    static UIEventListener HitListener(GameObject go)
    {
        return CanHit(go) ? go.GetComponent<UIEventListener>() : null;
    }

    static bool CanHit(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        Collider col = go.GetComponent<Collider>();
        return col == null || col.enabled;
    }
}
