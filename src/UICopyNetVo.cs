/*
 * Declares the message shapes for the copy feature, nested in UICopyNetVo. UICopyReception parses
 * the SVo classes from reply text and reads two of the CVo classes back from the request text it
 * sent. Several replies derive from CommonResult to get their result code. The branch and info
 * types resolve config rows through BaseCfgHelper on every property read, without caching.
 */
using System;
using System.Collections.Generic;
using battle;

public class UICopyNetVo
{
    public class GetStarRewardCVo
    {
        public int rewardIndex;
    }

    public class GetStarRewardSVo : CommonResult
    {
        public RewardResultVo resultVo;
    }


    public class BranchSVo
    {
        public int levelId;
        public int status;
        public bool isFinish
        {
            get
            {
                // Status 2 is the only value treated as finished.
                return status == 2;
            }
        }
        public CopyBranchCfg copyCfg
        {
            get
            {
                return BaseCfgHelper<CopyBranchCfgHelper, CopyBranchCfg>.instance.GetCfg(levelId);
            }
        }

        public MapCfg mapCfg
        {
            get
            {
                return BaseCfgHelper<MapCfgHelper, MapCfg>.instance.GetCfg(copyCfg.mapId);
            }
        }

        public MonsterCfg firstMonsterCfg
        {
            get
            {
                // Takes the x of the first entry in enemy group 1 as the monster id.
                int monsterId = copyCfg.GetEnemyGroup1()[0].x;
                return BaseCfgHelper<MonsterCfgHelper, MonsterCfg>.instance.GetCfg(monsterId);
            }

        }
    }

    public class PassFubenCVo
    {
        public int levelId; // 关卡ID
        public bool result; // 战斗结果,true 胜利 false 失败
        public EBattleType type;
    }

    public class EnterFuBenCVo
    {
        public int levelId; // 关卡ID
        public bool isSweep; //是否扫荡(默认为false,不扫荡)
        public EBattleType type;

    }

    /// <summary>
    /// 副本返回信息
    /// </summary>
    public class FubenInfoSVo
    {
        public int lastPassMainId; // 上次完成章节ID
        public int currFinishNum;  // 当日已打次数
        public int buyNum;         // 当天购买副本次数
        public int canFinihsNum;   // 剩余可打次数
        /// <summary>
        /// The RESET_FUBEN reply handler removes the reset id from this list.
        /// </summary>
        public List<int> finishedList = new List<int>();
        public bool isGetReward1;
        public bool isGetReward2;
        public int currStarNum;           // 当前星级
        public int currStarRewardId;     // 当前宝箱ID

        /// <summary>
        /// One past the last chapter passed; for example, lastPassMainId 0 gives 1, the value the
        /// ENTER_FUBEN reply handler uses to skip the team preset.
        /// </summary>
        public int nextPassMainId { get { return lastPassMainId + 1; } }
        /// <summary>
        /// Reads the row for the next purchase: with buyNum 2 it uses row 3's buyCopy value.
        /// </summary>
        public int buyCountDiamon { get { return BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(buyNum + 1).buyCopy; } }
        public string nextRefreshTime
        {
            get
            {
                DateTime dtCurrent = TimerUtils.GetServerTime();
                // Before time1, or from time2 onward, the next refresh is time1; otherwise it is
                // time2. If time1 were 12 and time2 18, 20:30 gives "12:00" and 13:00 gives
                // "18:00"; D2 pads 9 to "09".
                if (dtCurrent.Hour < WorldRule.refesh_branch_time1 || dtCurrent.Hour >= WorldRule.refesh_branch_time2)
                {
                    return string.Format("{0:D2}",WorldRule.refesh_branch_time1) + ":00";
                } 
                return string.Format("{0:D2}", WorldRule.refesh_branch_time2) + ":00";
            }
        }

        /// <summary>
        /// Every next-chapter lookup starts from nextPassMainId, so all of them follow
        /// lastPassMainId.
        /// </summary>
        public CopyMainCfg copyCfg { get  { return BaseCfgHelper<CopyMainCfgHelper, CopyMainCfg>.instance.GetCfg(nextPassMainId); } }

        public MapCfg mapCfg { get { return BaseCfgHelper<MapCfgHelper, MapCfg>.instance.GetCfg(copyCfg.mapId); } }

        public MonsterCfg firstMonsterCfg
        {
            get
            {
                int monsterId = copyCfg.GetEnemyGroup1()[0].x;
                return BaseCfgHelper<MonsterCfgHelper, MonsterCfg>.instance.GetCfg(monsterId);
            }

        }

    }

    public class BranchRefeshSVo
    {
        public EResultCode result;
        public List<BranchSVo> branchs;
        public int refeshNum;
    }

    public class EnterFubenSVo
    {
        public EResultCode result;
    }

    public class FubenSweepCVo
    {
        public int levelId;
    }

    public class ResetFubenCVo
    {
        public int fubenId;
    }

    public class BuyFubenCountsSVo : CommonResult
    {
        /// <summary>
        /// The reply handler writes both values over buyNum and canFinihsNum in the stored copy
        /// info.
        /// </summary>
        public int currBuyFubenCounts; // 当前购买的总次数
        public int canFinishCounts; // 剩余副本次数
    }

    public class FubenSweepSVo : CommonResult
    {
        public RewardResultVo myReward;
        public List<AddCardExpVo> cardList = new List<AddCardExpVo>();
    }


}
