// Stand-in for NGUI's UIButtonColor: a control with a visual state (normal, disabled).
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Disabled,
    }

    State mState = State.Normal;

    public virtual State state
    {
        get { return mState; }
        set { SetState(value, false); }
    }

    public virtual void SetState(State state, bool instant)
    {
        mState = state;
    }
}
