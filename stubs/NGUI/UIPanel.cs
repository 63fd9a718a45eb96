// Stand-in for NGUI's UIPanel: groups the widgets under it; keeps its depth and clip offset
// (clipOffset moves the clip region as a scroll view scrolls).
using UnityEngine;

public class UIPanel : UIRect
{
    int mDepth;
    Vector2 mClipOffset = Vector2.zero;

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }
}
