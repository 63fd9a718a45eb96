// Stand-in for NGUI's UIGrid: lays out its active children in cells of cellWidth x cellHeight,
// maxPerLine to a line (0 = one line), in name order. Set repositionNow to lay out on the next Update.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public delegate void OnReposition();

    public enum Arrangement
    {
        Horizontal,
    }

    public enum Sorting
    {
        Alphabetic,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.Alphabetic;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    public bool repositionNow;

    // Called after each layout.
    public OnReposition onReposition;

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (repositionNow) Reposition();
    }

    // The children that take a cell, in layout order.
    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        if (sorting == Sorting.Alphabetic)
            list = list.OrderBy(t => t.name, System.StringComparer.Ordinal).ToList();
        return list;
    }

    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = GetChildList();
        int x = 0;
        int y = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            Transform t = list[i];
            float z = t.localPosition.z;
            t.localPosition = (arrangement == Arrangement.Horizontal) ?
                new Vector3(cellWidth * x, -cellHeight * y, z) :
                new Vector3(cellWidth * y, -cellHeight * x, z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
        if (onReposition != null) onReposition();
    }
}
