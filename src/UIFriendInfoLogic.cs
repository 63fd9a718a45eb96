/*
 * Wires the player-info popup's buttons and collapses its card strip on every open. Show runs the
 * base open and then hides the often-used card strip. InitPanel attaches four callbacks to the
 * panel, and three of them post Hide_View for FriendInfo, so closing, chatting and deleting all
 * dismiss this popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UIFramework;

/// <summary>
/// 玩家资料弹窗（EPanelID.FriendInfo）：关闭、查看常用卡牌、私聊、删除好友
/// </summary>
public class UIFriendInfoLogic : UIBaseLogic<UIFriendInfoPanel>
{
    public override void Show(EPanelID mPanelId, PanelData mData = null)
    {
        base.Show(mPanelId, mData);
        // 卡牌栏每次打开都先收起，不留上一个玩家的卡牌
        if (panel)
        {
            panel.FriendCards.HideView();
        }
    }

    protected override void InitPanel()
    {
        panel.OnClose = (GameObject g) =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.FriendInfo);
        };
        panel.OnFriendCards = (GameObject g) =>
        {
            // Acts as a toggle. A second press collapses the strip; otherwise the strip is filled
            // with the player's often-used cards, or with an empty list when the player has none.
            if (panel.FriendCards.OnShow)
            {
                panel.FriendCards.HideView();
                return;
            }
            panel.FriendCards.UpdateData(panel.friend.oftenCardList ?? new List<CardVo>());
        };
        panel.OnChat = (GameObject g) =>
        {
            // The player is read before the hide message is posted, and that same object is handed
            // to the Chat panel.
            OtherInfoVo friend = panel.friend;
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.FriendInfo);
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Chat, new PanelData(friend));
        };
        panel.OnDelete = (GameObject g) =>
        {
            // The removal request goes out and the popup closes at once, without waiting for the
            // reply.
            UIFriendRequest.RemoveFriend(panel.friend.playerId);
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.FriendInfo);
        };
    }
}
