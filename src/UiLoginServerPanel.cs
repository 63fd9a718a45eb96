/*
 * Login server screen: shows the current server name and can open a list of server names built
 * from prefab rows. Button clicks go straight to the public callbacks. A click on a row calls
 * OnSelectServer with that row's position in the names list, so the caller must map the position
 * back to its own server data.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

/// <summary>
/// 服务器界面（EPanelID.LoginServer）：当前服务器名、服务器列表、切换账号、进入游戏
/// </summary>
public class UiLoginServerPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnServerBtn;
    public UIEventListener.VoidDelegate OnAccountBtn;
    public UIEventListener.VoidDelegate OnEnterBtn;
    public UIEventListener.VoidDelegate OnCloseList;
    // 选中列表中的第几个服务器
    public Handler<int> OnSelectServer;

    private UILabel serverNameLabel;    //当前服务器
    private GameObject serverListGo;    //服务器列表
    private UIGrid serverGrid;
    private List<GameObject> serverItems = new List<GameObject>();

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.MainCity;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        serverNameLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Center/ServerName");
        serverListGo = GameObjectUtil.FindChildGO(transform, "ServerList");
        serverGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "ServerList/Grid");
        // The list starts hidden and is shown only by ShowServerList.
        serverListGo.SetActive(false);
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Center/ServerBtn")).onClick = OnServerBtn;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Center/AccountBtn")).onClick = OnAccountBtn;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Center/EnterBtn")).onClick = OnEnterBtn;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ServerList/btnClose")).onClick = OnCloseList;
    }

    public void SetServerName(string serverName)
    {
        serverNameLabel.text = serverName;
    }

    /// <summary>
    /// 打开服务器列表，每行显示服务器名（含状态）
    /// </summary>
    public void ShowServerList(List<string> names)
    {
        // Old rows are destroyed first, so opening the list again rebuilds it instead of adding a
        // second set.
        serverItems.ForEach(GameObjectUtil.Destroy);
        serverItems.Clear();
        GameObject prefab = AssetMgr.LoadUIPrefab("UI_Login/PART_ServerItem");
        for (int i = 0; i < names.Count; i++)
        {
            GameObject item = GameObjectUtil.AddChild(serverGrid.gameObject, prefab);
            item.name = "Server" + i;
            GameObjectUtil.FindChildComponent<UILabel>(item, "Label").text = names[i];
            // Copied per row so each click handler reports its own index: the third row reports 2.
            int index = i;
            // OnSelectServer must be set before any row is clicked, because the handler calls it
            // directly.
            MyEventListener.Get(item).onClick = go => OnSelectServer(index);
            serverItems.Add(item);
        }
        serverListGo.SetActive(true);
        serverGrid.repositionNow = true;
    }

    public void HideServerList()
    {
        serverListGo.SetActive(false);
    }
}
