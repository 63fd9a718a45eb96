/*
 * Forwards AddChild to GameObjectUtil, which instantiates the prefab under parent.
 */
using UnityEngine;

public static class GameUtil
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        return GameObjectUtil.AddChild(parent, prefab);
    }
}
