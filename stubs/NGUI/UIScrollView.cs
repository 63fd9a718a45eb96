// Stand-in for NGUI's UIScrollView: scrolls its content (the widgets under it) inside the clip
// region of the UIPanel on the same object. The scroll position is the object's localPosition,
// with the panel's clipOffset moved the opposite way, as NGUI does.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    UIPanel mPanel;
    bool mStartSet;
    Vector3 mStartPos;
    Vector2 mStartOffset;

    public UIPanel panel
    {
        get
        {
            if (mPanel == null) mPanel = GetComponent<UIPanel>();
            return mPanel;
        }
    }

    void Awake()
    {
        RememberStart();
    }

    // Where the view sits before any scrolling: ResetPosition returns here.
    void RememberStart()
    {
        if (mStartSet) return;
        mStartSet = true;
        mStartPos = transform.localPosition;
        mStartOffset = (panel != null) ? panel.clipOffset : Vector2.zero;
    }

    // How far the view has scrolled from its start.
    public Vector3 scrollOffset
    {
        get
        {
            RememberStart();
            return transform.localPosition - mStartPos;
        }
    }

    // Moves the content by relative (in the view's parent space).
    public void MoveRelative(Vector3 relative)
    {
        RememberStart();
        transform.localPosition += relative;
        if (panel != null)
        {
            Vector2 co = panel.clipOffset;
            panel.clipOffset = new Vector2(co.x - relative.x, co.y - relative.y);
        }
    }

    // Back to the start: the first item at the top left.
    public void ResetPosition()
    {
        RememberStart();
        MoveRelative(mStartPos - transform.localPosition);
    }
}
