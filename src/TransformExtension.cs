/*
 * Converts a transform's world position into its root's local space, dropping z.
 */
using UnityEngine;

public static class TransformExtension
{
    /// <summary>
    /// 在 UI 根节点坐标系中的位置（用来摆放提示框）
    /// </summary>
    public static Vector2 UIPosition(this Transform t)
    {
        Vector3 pos = t.root.InverseTransformPoint(t.position);
        return new Vector2(pos.x, pos.y);
    }
}
