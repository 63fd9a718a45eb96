/*
 * Holds the message bodies of the friend module as nested classes with public fields only. Most
 * requests name just the target playerId, and the matching reply carries a playerId too, so the
 * answer can be tied to a row. Replies deriving from CommonResult get their result status from
 * that base, while FriendAddSVo carries its own EResultCode. The Push classes each carry the other
 * player's info or a FriendInfo.
 */
using System.Collections.Generic;

/// <summary>
/// 好友模块（ENetModule.FRIEND）的请求和回复
/// </summary>
public class UIFriendNetVo
{
    /// <summary>
    /// 申请加好友
    /// </summary>
    public class FriendAddCVo
    {
        public long playerId;
    }

    public class FriendAddSVo
    {
        public EResultCode error;
        public long playerId;
    }

    /// <summary>
    /// 好友列表
    /// </summary>
    public class FriendListSVo
    {
        public List<FriendInfo> friendList;
        public int acceptNum;
        public int giveNum;
    }

    /// <summary>
    /// 等待我同意的申请
    /// </summary>
    public class AccListSVo
    {
        public List<OtherInfoVo> acceptFriendList;
    }

    public class FriendRecommendSVo
    {
        public List<OtherInfoVo> recommendPlayers;
    }

    /// <summary>
    /// 同意或拒绝申请
    /// </summary>
    public class ReplyAskCVo
    {
        public long playerId;
        public bool agree;
    }

    public class ReplyAskSVo : CommonResult
    {
        public long playerId;
    }

    public class FriendRemoveCVo
    {
        public long playerId;
    }

    public class FriendRemoveSVo : CommonResult
    {
        public long playerId;
    }

    /// <summary>
    /// 赠送体力
    /// </summary>
    public class FriendGiveStrengthCVo
    {
        public long playerId;
    }

    public class FriendGiveStrengthSVo : CommonResult
    {
        public int giveNum;
        public long playerId;
    }

    /// <summary>
    /// 一键赠送
    /// </summary>
    public class OneKeyGiveSVo : CommonResult
    {
        public int giveNum;
        /// <summary>
        /// These ids are the same long player ids that UIFriendListView.SetItemGetPower takes.
        /// </summary>
        public List<long> giveSuccessIds;
    }

    public class FriendSearchPlayerCVo
    {
        public string playerName;
    }

    public class FriendSearchPlayerSVo : CommonResult
    {
        public OtherInfoVo player;
    }

    /// <summary>
    /// 切磋
    /// </summary>
    public class FriendPkCVo
    {
        public long playerId;
    }

    public class HandlePkCVo
    {
        public long playerId;
        /// <summary>
        /// Sent with the challenger's playerId and whether the challenge is accepted.
        /// </summary>
        public bool isAccept;
    }

    /// <summary>
    /// 推送：对方回复了我的申请，isAgree 为 1 表示同意
    /// </summary>
    public class PushReplySVo
    {
        public OtherInfoVo rePlayerInfoVo;
        public int isAgree;
    }

    /// <summary>
    /// 推送：被对方删除
    /// </summary>
    public class PushRemovedSVo
    {
        public OtherInfoVo removePlayer;
    }

    /// <summary>
    /// 推送：新的好友申请
    /// </summary>
    public class PushAddAskSVo
    {
        public OtherInfoVo askPlayerVo;
    }

    /// <summary>
    /// 推送：新好友
    /// </summary>
    public class PushAddFriendSVo
    {
        public FriendInfo friendInfo;
    }

    /// <summary>
    /// 推送：收到切磋邀请
    /// </summary>
    public class PushPkSVo
    {
        public OtherInfoVo requestPlayer;
    }
}
