// Stand-in for NGUI's UIEventListener: a component whose public delegate fields receive the events
// UICamera sends to its object (a click reaches onClick, a press or release onPress, a drag onDrag).
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;
}
