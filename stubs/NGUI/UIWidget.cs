// Stand-in for NGUI's UIWidget: a rectangle on screen with a color, a size, a pivot and a depth.
// It draws nothing; it keeps the values so the game and the Player can read them.
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    Color mColor = Color.white;
    Pivot mPivot = Pivot.Center;
    int mWidth = 100;
    int mHeight = 100;
    int mDepth;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    // Where the pivot sits in the rectangle: (0,0) bottom-left, (1,1) top-right.
    public Vector2 pivotOffset
    {
        get
        {
            float x = (mPivot == Pivot.TopLeft || mPivot == Pivot.Left || mPivot == Pivot.BottomLeft) ? 0f :
                (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) ? 1f : 0.5f;
            float y = (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) ? 0f :
                (mPivot == Pivot.TopLeft || mPivot == Pivot.Top || mPivot == Pivot.TopRight) ? 1f : 0.5f;
            return new Vector2(x, y);
        }
    }

    // The rectangle in the widget's own space: x, y = bottom-left corner, z, w = top-right corner.
    public Vector4 drawingDimensions
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth;
            float y0 = -po.y * mHeight;
            return new Vector4(x0, y0, x0 + mWidth, y0 + mHeight);
        }
    }

    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), pos.z);
        transform.localScale = Vector3.one;
    }

    // Fits a BoxCollider on the same object to the widget's rectangle.
    public void ResizeCollider()
    {
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null) return;
        Vector4 d = drawingDimensions;
        box.center = new Vector3((d.x + d.z) * 0.5f, (d.y + d.w) * 0.5f, 0f);
        box.size = new Vector3(d.z - d.x, d.w - d.y, 0f);
    }
}
