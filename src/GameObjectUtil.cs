/*
 * Static helpers that find a child by a path relative to a parent transform and return its
 * GameObject, a component on it, or its Transform, giving null when nothing matches. They also
 * instantiate a prefab under a parent and wrap SetActive and Destroy so a null object is ignored.
 * The GameObject overloads only forward to the Transform ones.
 */
using UnityEngine;

/// <summary>
/// 查找子节点、添加子节点等 GameObject 工具
/// </summary>
public static class GameObjectUtil
{
    public static GameObject FindChildGO(Transform parent, string path)
    {
        // Transform.Find takes a slash-separated path below parent, so a missing child gives null
        // rather than an exception.
        Transform child = parent.Find(path);
        return child != null ? child.gameObject : null;
    }

    public static GameObject FindChildGO(GameObject parent, string path)
    {
        return FindChildGO(parent.transform, path);
    }

    public static T FindChildComponent<T>(Transform parent, string path) where T : Component
    {
        Transform child = parent.Find(path);
        return child != null ? child.GetComponent<T>() : null;
    }

    public static T FindChildComponent<T>(GameObject parent, string path) where T : Component
    {
        return FindChildComponent<T>(parent.transform, path);
    }

    public static GameObject FindChild(GameObject parent, string path)
    {
        return FindChildGO(parent.transform, path);
    }

    public static Transform FindChildTrans(GameObject parent, string path)
    {
        return parent.transform.Find(path);
    }

    /// <summary>
    /// 实例化为子节点，本地坐标、旋转、缩放归一，层级同父节点
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        return NGUITools.AddChild(parent, prefab);
    }

    /// <summary>
    /// 实例化为子节点，保留预设自身的本地变换和层级（模型、特效）
    /// </summary>
    public static GameObject AddChildKeepTransform(GameObject parent, GameObject prefab)
    {
        // Passing false keeps the prefab's own local position, rotation and scale under the new
        // parent instead of preserving its world pose.
        return Object.Instantiate(prefab, parent.transform, false) as GameObject;
    }

    public static void SetActive(GameObject go, bool active)
    {
        if (go != null)
        {
            go.SetActive(active);
        }
    }

    public static void Destroy(GameObject go)
    {
        if (go != null)
        {
            Object.Destroy(go);
        }
    }
}
