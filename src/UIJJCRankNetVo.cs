/*
 * Plain data classes for the ranking arena, grouped inside UIJJCRankNetVo. They carry arena
 * overview, rank lists, battle records, player info, and the requests and results for fights,
 * sweeps, buying battle counts, rewards, sharing videos and role lookups. Several results derive
 * from CommonResult. There is no logic here; every member is a public field.
 */
using System.Collections.Generic;

public class UIJJCRankNetVo
{
    public class RankArenaInfoSvo
    {
        public int myRank;
        public int restBattleCount;
        public int buyCounts;
        /// <summary>
        /// Collections are initialised so an instance starts with empty lists rather than null.
        /// </summary>
        public List<ArenaRoleVo> roleList = new List<ArenaRoleVo>();
        public List<RankArenaRecordVo> records = new List<RankArenaRecordVo>();
    }

    public class ArenaRoleVo
    {
        public long playerId;
        public int rank;
        public string title;
        public string playerName;
        public int fight;
        public string icon;
    }

    /// <summary>
    /// Holds the battle and purchase counts that apply after a buy.
    /// </summary>
    public class BuyBattleCountsSVo : CommonResult
    {
        public int currBattleCounts;
        public int currBuyCounts;
    }

    public class GetArenaRankSVo
    {
        public List<ArenaRoleVo> ranks = new List<ArenaRoleVo>();
    }

    /// <summary>
    /// Holds the same two fields as FightRoleCVo: a target rank and playerId.
    /// </summary>
    public class ArenaSweepCVo
    {
        public int rank;
        public long playerId;
    }

    public class RankArenaRecordVo
    {
        /// <summary>
        /// Each record lists its participants as RankArenaPartVo entries, each with a rank change
        /// and player info.
        /// </summary>
        public List<RankArenaPartVo> parts = new List<RankArenaPartVo>();
        public long winner;
        public bool isDraw;
        public string videoId;
        public long time;
        public bool isShare;
    }

    public class PlayerInfoVo
    {
        public long playerId;
        public string name;
        public string icon;
        public int vipLevel;
        public int level;
        public bool isOnline;
        public long leaveGameTime;
        public string unionName;
        /// <summary>
        /// Unlike the lists in the other classes, this one is not initialised and stays null unless
        /// assigned.
        /// </summary>
        public List<CardVo> oftenCardList;
        public string title;
    }

    public class RankArenaPartVo
    {
        public PlayerInfoVo playerInfoVo;
        public int changeRank;
        public long time;
        public List<CardVo> oftenCardList;
    }

    public class FightRoleCVo
    {
        public int rank;
        public long playerId;
    }

    /// <summary>
    /// Holds the same itemId, itemNum and dropGroupId names that UIJJCRecodePanel reads from
    /// RewardInfo.
    /// </summary>
    public class GetRewardSVo : CommonResult
    {
        public int itemId;
        public int itemNum;
        public int dropGroupId;
    }

    public class ShareBattleVideoCVo
    {
        public string videoId;
    }

    public class GetRoleInfoCVo
    {
        public long playerId;
    }

    public class GetRoleInfoSVo : CommonResult
    {
        public OtherInfoVo infoVo;
    }
}
