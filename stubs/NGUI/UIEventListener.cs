// Stand-in for NGUI's UIEventListener: a component whose public delegate fields receive the events
// UICamera sends to its object (click, press, drag).
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    // Any value the caller wants to keep with the listener.
    public object parameter;

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;

    // Gets the listener of the object, adding one if it has none.
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
