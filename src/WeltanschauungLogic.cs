/*
 * Shows the world intro for a new role and removes it again. Show adds the intro prefab under the
 * UI root, plays its music and wires the close button to GameInitRequest.SkipWeltanschauung. Any
 * exception is logged and returns false, so the caller enters the first stage at once. The single
 * instance is kept in the static go, which Destroy removes.
 */
using UnityEngine;

public class WeltanschauungLogic
{
    static GameObject go;

    public static bool Show()
    {
        try
        {
            GameObject prefab = AssetMgr.LoadUIPrefab("UI_Login/UI_Shijieguan");
            go = GameObjectUtil.AddChild(Engine.Instance.uiRoot.gameObject, prefab);
            go.GetComponent<BackGroundMusic>().PlayMusic();
            MyEventListener.Get(go.transform.Find("Bottom/closed").gameObject).onClick = delegate (GameObject o)
              {
                  GameInitRequest.SkipWeltanschauung();
              };
            return true;
        }
        catch (System.Exception reason)
        {
            OutLog.LogError(reason.Message, reason.StackTrace);
            return false;
        }
    }
    public static void Destroy()
    {
        GameObjectUtil.Destroy(go);
    }
}
