/*
 * Shows the opening animation on the login scene. It then opens the server login panel after a
 * fixed timer or on the first mouse click, whichever comes first.
 */
using UnityEngine;

public class GameLogin : MonoBehaviour
{

    GameObject opening;
    private bool isInit = false;
    
    // Use this for initialization
    void Start()
    {
        Engine.Instance.StartCoroutine(LoginNoticeMgr.UpdateNotice());

        GameObject go = AssetMgr.LoadUIPrefab("UI_Login/kaichang");
        opening = Instantiate<GameObject>(go);
        TimerManager.instance.DoOnce(11070, DestroyThis, true);
        isInit = true;
    }

    void DestroyThis()
    {
        // Cancelling the timer stops the timed call from following one that a click already
        // triggered.
        TimerManager.instance.RemoveHandler(DestroyThis);
        GameObjectUtil.Destroy(opening);
        Object.Destroy(gameObject);//删除这个脚本对象
        MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.LoginServer);
    }
    
    // Update is called once per frame
    void Update()
    {
        //点击鼠标直接进入游戏
        if (Input.GetMouseButtonDown(0)&& isInit==true)
        {
            DestroyThis();
        }
    }
}
