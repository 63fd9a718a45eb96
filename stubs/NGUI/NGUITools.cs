// Stand-in for NGUI's NGUITools: helpers to add children, switch objects on and off and destroy them.
using UnityEngine;

public static class NGUITools
{
    // A copy of prefab as the last child of parent, at the identity local transform, on the parent's layer.
    public static GameObject AddChild(this GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.SetParent(parent.transform, false);
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    // A new empty child of parent, at the identity local transform, on the parent's layer.
    public static GameObject AddChild(this GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null)
        {
            Transform t = go.transform;
            t.SetParent(parent.transform, false);
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null) go.SetActive(state);
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        if (obj is Transform) obj = ((Transform)obj).gameObject;
        Object.Destroy(obj);
    }

    // The topmost ancestor of go (go itself when it has no parent).
    public static GameObject GetRoot(GameObject go)
    {
        Transform t = go.transform;
        while (t.parent != null) t = t.parent;
        return t.gameObject;
    }

    // A random whole number from min to max, both included.
    public static int RandomRange(int min, int max)
    {
        if (min == max) return min;
        return Random.Range(min, max + 1);
    }
}
