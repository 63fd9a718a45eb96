/*
 * Renders one row of the friend list and turns its button presses into friend requests.
 * OnBindItemElements looks up the child widgets by name once and attaches the click handlers. The
 * grid then calls UpdateItem each time it assigns new row data, and the data's view type decides
 * which buttons show. The handlers read the row's current data through Player and PlayerId when
 * clicked, so a reused row always acts on the player it shows now. Rows in the my-friend view wrap
 * a FriendInfo; other views wrap an OtherInfoVo.
 */
using UnityEngine;

/// <summary>
/// 好友列表的一行。我的好友：赠送体力、切磋；推荐好友：加好友；申请我的：同意、拒绝。点击行打开玩家资料
/// </summary>
public class UIFriendItem : GridPartItem, IDispose
{
    UITexture IconTexture;
    GameObject Online;
    GameObject Offline;
    UILabel NameLabel;
    UILabel LevelLabel;
    UILabel VipLabel;
    UILabel GuildLabel;
    UILabel OfflineTime;

    GameObject GiveBtn;
    //已赠送
    GameObject Given;
    GameObject PKBtn;
    GameObject AddBtn;
    GameObject AgreeBtn;
    GameObject RefuseBtn;

    UIFriendItemData data;

    internal OtherInfoVo Player
    {
        get
        {
            // Friend rows hold a FriendInfo, whose playerInfoVo is used; any other row falls back
            // to otherInfo.
            return data.info != null ? data.info.playerInfoVo : data.otherInfo;
        }
    }

    internal long PlayerId
    {
        get
        {
            // Returns 0 until UpdateItem has given the row data.
            return data == null ? 0 : Player.playerId;
        }
    }

    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent, initArgs);
        IconTexture = GameObjectUtil.FindChildComponent<UITexture>(go, "Icon");
        Online = GameObjectUtil.FindChild(go, "Online");
        Offline = GameObjectUtil.FindChild(go, "Offline");
        NameLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Name");
        LevelLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Level");
        VipLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Vip");
        GuildLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Guild");
        OfflineTime = GameObjectUtil.FindChildComponent<UILabel>(go, "OfflineTime");
        GiveBtn = GameObjectUtil.FindChild(go, "GiveBtn");
        Given = GameObjectUtil.FindChild(go, "Given");
        PKBtn = GameObjectUtil.FindChild(go, "PKBtn");
        AddBtn = GameObjectUtil.FindChild(go, "AddBtn");
        AgreeBtn = GameObjectUtil.FindChild(go, "AgreeBtn");
        RefuseBtn = GameObjectUtil.FindChild(go, "RefuseBtn");

        // Clicking anywhere on the row opens the FriendInfo popup for the row's current player.
        MyEventListener.Get(go).onClick = g =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.FriendInfo, new UIFramework.PanelData(Player));
        };
        MyEventListener.Get(GiveBtn).onClick = g =>
        {
            // Only sends the gift when the row's data says strength has not yet been given. The
            // button is shown only in the my-friend view, where data.info is set.
            if (!data.info.isAcceptStrength)
            {
                UIFriendRequest.GiveStreng(PlayerId);
            }
        };
        MyEventListener.Get(PKBtn).onClick = g => UIFriendRequest.FriendPK(PlayerId);
        MyEventListener.Get(AddBtn).onClick = g => UIFriendRequest.SendRequest(PlayerId);
        MyEventListener.Get(AgreeBtn).onClick = g => UIFriendRequest.AgreeRequest(PlayerId);
        MyEventListener.Get(RefuseBtn).onClick = g => UIFriendRequest.RefuseRequest(PlayerId);
    }

    public override void UpdateItem(object itemData)
    {
        data = (UIFriendItemData)itemData;
        OtherInfoVo player = Player;

        // Online players show a coloured icon and offline players a grey one.
        IconTexture.mainTexture = AssetMgr.LoadIcon(player.icon);
        if (player.isOnline)
        {
            ColorUtil.Colour(IconTexture.gameObject);
        }
        else
        {
            ColorUtil.Gray(IconTexture.gameObject);
        }
        Online.SetActive(player.isOnline);
        Offline.SetActive(!player.isOnline);
        NameLabel.text = player.name;
        LevelLabel.text = UIFriendUtil.GetLevelString(player.level);
        VipLabel.text = UIFriendUtil.GetVipLevelString(player.vipLevel);
        GuildLabel.text = UIFriendUtil.GetGuildString(player.unionName);
        // The offline-time label is hidden for online players, but its text is still refreshed.
        OfflineTime.gameObject.SetActive(!player.isOnline);
        OfflineTime.text = UIFriendUtil.GetOutLineString(player.leaveGameTime);

        bool isFriendView = data.viewType == UIFriendView.MyFriend;
        PKBtn.SetActive(isFriendView);
        AddBtn.SetActive(data.viewType == UIFriendView.RecommendFriend);
        AgreeBtn.SetActive(data.viewType == UIFriendView.MyApplication);
        RefuseBtn.SetActive(data.viewType == UIFriendView.MyApplication);
        if (isFriendView)
        {
            // Friend rows show either the give button or the given mark, depending on
            // isAcceptStrength; other views hide both.
            SetGiveStatus(data.info.isAcceptStrength);
        }
        else
        {
            GiveBtn.SetActive(false);
            Given.SetActive(false);
        }
        // 两个按钮时左右各一个，一个按钮放在右边
        GiveBtn.transform.localPosition = UIFriendUtil.FriendBtnLeft;
        Given.transform.localPosition = UIFriendUtil.FriendBtnLeft;
        PKBtn.transform.localPosition = UIFriendUtil.FriendBtnRight;
        AddBtn.transform.localPosition = UIFriendUtil.FriendBtnRight;
        AgreeBtn.transform.localPosition = UIFriendUtil.FriendBtnLeft;
        RefuseBtn.transform.localPosition = UIFriendUtil.FriendBtnRight;
    }

    /// <summary>
    /// 体力已赠送
    /// </summary>
    public void SetGetPower()
    {
        SetGiveStatus(true);
    }

    void SetGiveStatus(bool given)
    {
        // given = true shows the given mark and hides the button; false does the reverse.
        GiveBtn.SetActive(!given);
        Given.SetActive(given);
    }

    public void Dispose()
    {
        // Drops the icon texture reference when the row is disposed.
        if (IconTexture) IconTexture.mainTexture = null;
    }
}
