// Stand-in for NGUI's NGUITools: helpers to add a copy of a prefab as a child and to pick a random number.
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

    // A random whole number from min to max, both included.
    public static int RandomRange(int min, int max)
    {
        if (min == max) return min;
        return Random.Range(min, max + 1);
    }
}
