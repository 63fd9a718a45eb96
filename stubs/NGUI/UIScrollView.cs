// Stand-in for NGUI's UIScrollView: scrolls its content (the widgets under it) inside the clip
// region of the UIPanel on the same object. The scroll position is the object's localPosition,
// with the panel's clipOffset moved the opposite way, as NGUI does.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
    }

    public Movement movement = Movement.Horizontal;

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

    public void MoveAbsolute(Vector3 absolute)
    {
        MoveRelative(absolute - transform.localPosition);
    }

    // Back to the start: the first item at the top left.
    public void ResetPosition()
    {
        RememberStart();
        MoveRelative(mStartPos - transform.localPosition);
    }

    // Scrolls to a fraction of the scrollable range: x 0 = left .. 1 = right, y 0 = top .. 1 = bottom.
    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        RememberStart();
        Bounds b = bounds;
        Vector2 view = viewSize;
        float rangeX = Mathf.Max(0f, b.size.x - view.x);
        float rangeY = Mathf.Max(0f, b.size.y - view.y);
        float offX = (movement == Movement.Vertical) ? 0f : Mathf.Clamp01(x) * rangeX;
        float offY = (movement == Movement.Horizontal) ? 0f : Mathf.Clamp01(y) * rangeY;
        Vector3 target = mStartPos + new Vector3(-offX, offY, 0f);
        MoveRelative(target - transform.localPosition);
    }

    // The size of the panel's clip region (the content's size when the panel does not clip).
    Vector2 viewSize
    {
        get
        {
            if (panel != null)
            {
                Vector4 cr = panel.baseClipRegion;
                if (cr.z > 0f && cr.w > 0f) return new Vector2(cr.z, cr.w);
            }
            Bounds b = bounds;
            return new Vector2(b.size.x, b.size.y);
        }
    }

    // The rectangle the active widgets under the view cover, in the view's own space.
    public Bounds bounds
    {
        get
        {
            UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
            bool any = false;
            Vector3 min = Vector3.zero;
            Vector3 max = Vector3.zero;
            foreach (UIWidget w in widgets)
            {
                Vector4 d = w.drawingDimensions;
                Vector3 a = transform.InverseTransformPoint(w.transform.TransformPoint(new Vector3(d.x, d.y, 0f)));
                Vector3 c = transform.InverseTransformPoint(w.transform.TransformPoint(new Vector3(d.z, d.w, 0f)));
                Vector3 lo = Vector3.Min(a, c);
                Vector3 hi = Vector3.Max(a, c);
                if (!any)
                {
                    min = lo;
                    max = hi;
                    any = true;
                }
                else
                {
                    min = Vector3.Min(min, lo);
                    max = Vector3.Max(max, hi);
                }
            }
            return new Bounds((min + max) * 0.5f, max - min);
        }
    }
}
