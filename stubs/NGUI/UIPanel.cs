// Stand-in for NGUI's UIPanel: groups the widgets under it; keeps its depth, alpha and clip region
// (baseClipRegion: x, y = center, z, w = size; clipOffset moves the region as a scroll view scrolls).
using UnityEngine;

public class UIPanel : UIRect
{
    float mAlpha = 1f;
    int mDepth;
    Vector2 mClipOffset = Vector2.zero;
    Vector4 mClipRange = Vector4.zero;

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Mathf.Clamp01(value); }
    }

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

    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }
}
