/*
 * Shows the friend screen: a tab strip, the player list, the friend, strength and application
 * counters, and the refresh, search and send-all buttons. Tab clicks go through tabGroup into
 * UpdateData, which reads the matching list from the UIFriendDataMgr singleton and hands it to
 * friendListView. RefreshData and the Update...Num methods let outside code redraw the screen
 * after data changes. OnRefresh, OnSearch and OnSendAll are handlers supplied from outside and
 * must be set before AddDelegate runs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 好友界面（EPanelID.Friend）：我的好友、推荐好友、好友申请三个页签，搜索玩家、刷新推荐、一键赠送
/// </summary>
public class UIFriendPanel : UIFramework.UIBasePanel
{
    public UIEventListener.VoidDelegate OnRefresh;
    public UIEventListener.VoidDelegate OnSearch;
    public UIEventListener.VoidDelegate OnSendAll;

    internal UIInput SearchInput;
    //申请页签上的红点
    internal GameObject Btn_AppMark;
    //当前页签
    internal UIFriendView viewType;
    internal UIFriendListView friendListView;

    UIGroup tabGroup;
    GameObject RefreshBtn;
    GameObject SendAllBtn;
    UILabel FriendNum;
    UILabel GetPowerNum;
    UILabel SendPowerNum;
    UILabel ListNum;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIFramework.UIPanelType.First;
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.IndistinctBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        SearchInput = GameObjectUtil.FindChildComponent<UIInput>(transform, "Animation/Search/SearchInput");
        Btn_AppMark = GameObjectUtil.FindChildGO(transform, "Animation/Tab/Btn_2/Mark");
        RefreshBtn = GameObjectUtil.FindChildGO(transform, "Animation/RefreshBtn");
        SendAllBtn = GameObjectUtil.FindChildGO(transform, "Animation/SendAllBtn");
        FriendNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Animation/FriendNum");
        GetPowerNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Animation/GetPowerNum");
        SendPowerNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Animation/SendPowerNum");
        ListNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Animation/ListNum");
        friendListView = new UIFriendListView(GameObjectUtil.FindChildGO(transform, "Animation/List"), this);

        // 页签顺序与 UIFriendView 相同：我的好友、推荐好友、申请我的
        List<GameObject> tabs = new List<GameObject>();
        Transform tab = transform.Find("Animation/Tab");
        for (int i = 0; i < tab.childCount; i++)
        {
            // Every child of Animation/Tab must be named Btn_0, Btn_1 and so on, with no gaps. A
            // missing name makes Find return null, and the .gameObject access then throws.
            tabs.Add(tab.Find("Btn_" + i).gameObject);
        }
        // The group starts with tab 0 shown as selected and calls UpdateData on every tab change.
        tabGroup = new UIGroup(tabs, UpdateData);
    }

    protected override void AddDelegate()
    {
        // The delegate value is copied into the listener here, so assigning OnRefresh, OnSearch or
        // OnSendAll after this point does not reach the buttons.
        MyEventListener.Get(RefreshBtn).onClick = OnRefresh;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Animation/Search/SearchBtn")).onClick = OnSearch;
        MyEventListener.Get(SendAllBtn).onClick = OnSendAll;
    }

    protected override void OnShowPanel()
    {
        // Each opening starts on the my-friend tab. If another tab was left selected, UpdateData
        // goes through tabGroup first.
        UpdateData((int)UIFriendView.MyFriend);
        UpdateGiveAndSendNum();
        Btn_AppMark.SetActive(PureSingleton<UIFriendDataMgr>.instance.AcceptFriendList.Count > 0);
        UpdateListNum();
    }

    /// <summary>
    /// 切到页签 view 并刷新列表
    /// </summary>
    public void UpdateData(int view)
    {
        // Example: on the recommend tab (1), UpdateData(0) calls Change(0), which stores 0,
        // selects it and calls UpdateData(0) back. The values now match, so the list is rebuilt.
        if (tabGroup.value != view)
        {
            // Change 选中页签后回调这里
            tabGroup.Change(view);
            return;
        }
        viewType = (UIFriendView)view;
        UpdateFriendNum();
        RefreshBtn.SetActive(viewType == UIFriendView.RecommendFriend);
        SendAllBtn.SetActive(viewType == UIFriendView.MyFriend);
        UIFriendDataMgr dataMgr = PureSingleton<UIFriendDataMgr>.instance;
        switch (viewType)
        {
            case UIFriendView.MyFriend:
                friendListView.UpdateData(dataMgr.friendAllList, viewType);
                break;
            case UIFriendView.RecommendFriend:
                // 还没有推荐列表时读取会发请求并返回 null，回复到来后再刷新
                friendListView.UpdateData(dataMgr.RecommendPlayers, viewType);
                break;
            case UIFriendView.MyApplication:
                friendListView.UpdateData(dataMgr.AcceptFriendList, viewType);
                break;
            default:
                // An unknown view gives an empty list; the cast picks the OtherInfoVo overload.
                friendListView.UpdateData((List<OtherInfoVo>)null, viewType);
                break;
        }
    }

    /// <summary>
    /// 申请列表有变化
    /// </summary>
    public void RefreshData()
    {
        // Rebuilds the current tab's list, then the red dot and the count, both of which depend on
        // AcceptFriendList.
        UpdateData((int)viewType);
        Btn_AppMark.SetActive(PureSingleton<UIFriendDataMgr>.instance.AcceptFriendList.Count > 0);
        UpdateListNum();
    }

    public void UpdateFriendNum()
    {
        FriendNum.text = UIFriendUtil.GetFriendNumString(PureSingleton<UIFriendDataMgr>.instance.friendAllList.Count);
    }

    public void UpdateGiveAndSendNum()
    {
        GetPowerNum.text = UIFriendUtil.GetPowerNumString(PureSingleton<UIFriendDataMgr>.instance.acceptNum);
        SendPowerNum.text = UIFriendUtil.GetSendNumString(PureSingleton<UIFriendDataMgr>.instance.giveNum);
    }

    public void UpdateListNum()
    {
        ListNum.text = UIFriendUtil.GetAcceptString(PureSingleton<UIFriendDataMgr>.instance.AcceptFriendList.Count);
    }

    protected override void OnHidePanel()
    {
        if (friendListView != null) friendListView.Dispose();
        base.OnHidePanel();
    }
}
