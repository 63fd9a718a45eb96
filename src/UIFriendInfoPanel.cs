/*
 * Shows one player's profile in a secondary panel and wires its buttons to delegates the caller
 * supplies. Elements are bound by child path first. AddDelegate then copies the current delegate
 * values into the click listeners, and InitData fills the labels from the OtherInfoVo in the panel
 * data. The friend-only buttons depend on UIFriendDataMgr holding the player in its friend list.
 */
using UnityEngine;

public class UIFriendInfoPanel : UIFramework.UIBasePanel
{
   
    internal OtherInfoVo friend;

    public UIEventListener.VoidDelegate OnClose;

    GameObject FriendIcon;
    UITexture IconTexture;
    GameObject Online;
    GameObject Offline;
    UILabel FriendName;
    UILabel FriendLv;
    UILabel FriendOfflineTime;
    UILabel FriendGuild;
    UILabel VipLv;

    GameObject FriendCardsBtn;
    GameObject ChatBtn;
    GameObject DeleteFriendBtn;

    internal UIFriendCardView FriendCards;

    public UIEventListener.VoidDelegate OnFriendCards;
    public UIEventListener.VoidDelegate OnChat;
    public UIEventListener.VoidDelegate OnDelete;
    
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        FriendIcon = GameObjectUtil.FindChildGO(transform, "FirendInfor/FriendIcon");
        IconTexture=GameObjectUtil.FindChildComponent<UITexture>(transform, "FirendInfor/FriendIcon/IconTexture");
        Online = GameObjectUtil.FindChildGO(transform, "FirendInfor/Online");
        Offline = GameObjectUtil.FindChildGO(transform, "FirendInfor/Offline");
        FriendName = GameObjectUtil.FindChildComponent<UILabel>(transform, "FirendInfor/FriendName");
        FriendLv = GameObjectUtil.FindChildComponent<UILabel>(transform, "FirendInfor/FriendLv");
        FriendOfflineTime = GameObjectUtil.FindChildComponent<UILabel>(transform, "FirendInfor/FriendOfflineTime");
        FriendGuild = GameObjectUtil.FindChildComponent<UILabel>(transform, "FirendInfor/FriendGuild");
        VipLv = GameObjectUtil.FindChildComponent<UILabel>(transform, "FirendInfor/VipLv");

        FriendCardsBtn = GameObjectUtil.FindChildGO(transform, "FriendCardsBtn");
        ChatBtn = GameObjectUtil.FindChildGO(transform, "ChatBtn");
        DeleteFriendBtn = GameObjectUtil.FindChildGO(transform, "DeleteFriendBtn");
        // The card view is built once here and disposed on each hide.
        FriendCards = new UIFriendCardView(GameObjectUtil.FindChildGO(transform, "FriendCards"));
    }

    protected override void AddDelegate()
    {
        // The delegate values are copied at this point, so OnClose, OnChat, OnDelete and
        // OnFriendCards must be assigned before this runs; later assignments do not reach the
        // listeners.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform,"CloseBtn")).onClick=OnClose;
        MyEventListener.Get(ChatBtn).onClick = OnChat;
        MyEventListener.Get(DeleteFriendBtn).onClick = OnDelete;
        MyEventListener.Get(FriendCardsBtn).onClick = OnFriendCards;
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        // panelData.data must hold an OtherInfoVo, or the cast throws.
        friend = (OtherInfoVo)panelData.data;
        if(friend.isOnline)
        {
            ColorUtil.Colour(FriendIcon);
        }
        else
        {
            ColorUtil.Gray(FriendIcon,true);
        }

        bool isFriend = PureSingleton<UIFriendDataMgr>.instance.IsFriend(friend.playerId);
        FriendCardsBtn.SetActive(isFriend);
        // While isOnJJCRank is set, the cards button shows even for non-friends. Chat and delete
        // still need friendship.
        if(PureSingleton<UIJJCRankDataMgr>.instance.isOnJJCRank)
        {
            FriendCardsBtn.SetActive(true);
        }
        ChatBtn.SetActive(isFriend);
        DeleteFriendBtn.SetActive(isFriend);

        IconTexture.mainTexture=AssetMgr.LoadIcon(friend.icon);
        Online.SetActive(friend.isOnline);
        Offline.SetActive(!friend.isOnline);
        FriendName.text=friend.name;
        FriendLv.text=UIFriendUtil.GetLevelString(friend.level);
        FriendOfflineTime.gameObject.SetActive(!friend.isOnline);
        // The offline time is formatted even when its label is hidden for an online player.
        FriendOfflineTime.text=UIFriendUtil.GetOutLineString(friend.leaveGameTime);
        FriendGuild.text=UIFriendUtil.GetGuildString(friend.unionName);
        VipLv.text=UIFriendUtil.GetVipLevelString(friend.vipLevel);
    }

    protected override void OnHidePanel()
    {
        if(FriendCards!=null) FriendCards.Dispose();
        // Dropping the texture reference first lets UnloadUnusedAssets release the icon after the
        // base hide.
        if(IconTexture) IconTexture.mainTexture = null;
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
