/*
 * Sends friend-module requests over GameSocket under ENetModule.FRIEND. Each request is tagged
 * with its EFriendCmd code and, where needed, a small object carrying the player id or name.
 * Replies arrive later in UIFriendReception. Every sender except FriendPK and HandlePK shows the
 * waiting indicator first, which UIFriendReception hides on most replies outside the initial load.
 */
using UnityEngine;


public class UIFriendRequest
{
    #region 发
    public static void GetFriendList()
    {
        UIWaiting.Show();
        // The reply reaches UIFriendDataMgr.SetFriend.
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.FRIEND_LIST);
    }

    public static void RemoveFriend(long playerID)
    {
        UIWaiting.Show();
        UIFriendNetVo.FriendRemoveCVo data = new UIFriendNetVo.FriendRemoveCVo();
        data.playerId = playerID;

        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.FRIEND_REMOVE, data);
    }

    public static void RecommendFriend()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.FRIEND_RECOMMEND);
    }

    /// <summary>
    /// Asks for the pending incoming requests; the reply lands in SetAcceptList.
    /// </summary>
    public static void AcceptFriend()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.WAIT_ACCEPT_LIST);
    }

    public static void GiveStreng(long playerID)
    {
        UIWaiting.Show();
        UIFriendNetVo.FriendGiveStrengthCVo data = new UIFriendNetVo.FriendGiveStrengthCVo();
        data.playerId = playerID;

        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.FRIEND_GIVE_STRENGTH,data);
    }

    // 搜索玩家
    public static void SearchPlayer(string playerName)
    {
        UIWaiting.Show();
        UIFriendNetVo.FriendSearchPlayerCVo data = new UIFriendNetVo.FriendSearchPlayerCVo();
        data.playerName = playerName;
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.FRIEND_SEARCH_PLAYER,data);
    }
    #endregion

    #region 收
    public static void AgreeRequest(long playerID)
    {
        // Agreeing and refusing share one command, told apart only by the agree flag.
        ReplyAsk(playerID, true);
    }

    public static void RefuseRequest(long playerID)
    {
        ReplyAsk(playerID, false);
    }

    private static void ReplyAsk(long playerID, bool agree)
    {
        UIWaiting.Show();
        UIFriendNetVo.ReplyAskCVo data = new UIFriendNetVo.ReplyAskCVo();
        data.playerId = playerID;
        data.agree = agree;
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.REPLY_ASK, data);
    }
    

    public static void SendRequest(long playerID)
    {
        UIWaiting.Show();
        UIFriendNetVo.FriendAddCVo data = new UIFriendNetVo.FriendAddCVo();
        data.playerId = playerID;
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.FRIEND_ADD, data);
    }

    /// <summary>
    /// 一件赠送
    /// </summary>
    public static void OneKeyGivePower()
    {
        UIWaiting.Show();
        // Carries no target; the reply lists the ids the gift reached.
        GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.ONEKEY_GIVE);
    }
    #endregion

    #region 切磋
    /// <summary>
    /// 好友切磋
    /// </summary>
    public static void FriendPK(long playerID)
    {
		UIFriendNetVo.FriendPkCVo data = new UIFriendNetVo.FriendPkCVo();
		data.playerId = playerID;
        // No waiting indicator here; the reply only shows a tip or a sent message.
        GameSocket.SendMessage(ENetModule.FRIEND,(int)EFriendCmd.FRIEND_PK,data);
    }

	public static void HandlePK(long playerId, bool wasOK)
	{
		UIFriendNetVo.HandlePkCVo data = new UIFriendNetVo.HandlePkCVo();
		data.playerId = playerId;
		// Sent from the two-button prompt in UIFriendReception, with wasOK telling accept from
		// decline.
		data.isAccept = wasOK;
		GameSocket.SendMessage(ENetModule.FRIEND, (int)EFriendCmd.HANDLE_PK, data);
	}
    #endregion
}
