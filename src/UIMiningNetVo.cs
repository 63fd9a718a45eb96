/*
 * Payloads for the mining module messages. Classes ending in CVo are sent by the client, and
 * classes ending in SVo are server replies that also carry the CommonResult fields. Cell lists use
 * MiningElementVo and sweep lists use MiningSweepVo, the same types kept by UIMiningDataMgr.
 */
using System.Collections.Generic;

/// <summary>
/// 挖矿模块（ENetModule.MINING）的消息
/// </summary>
public class UIMiningNetVo
{
    public class GetMiningInfoSVo : CommonResult
    {
        public List<MiningElementVo> elements;
        public List<MiningSweepVo> sweeps;
    }

    public class MiningCVo
    {
        public int index;
        public bool useBomb;
    }

    public class MiningSVo : CommonResult
    {
        public int index;
        public long finishTime;
    }

    public class BuyMiningBombCVo
    {
        public int num;
    }

    public class ResetMiningSVo : CommonResult
    {
        public List<MiningElementVo> elements;
    }

    /// <summary>
    /// 领取挖矿奖励、攻击和炸 boss 时发送矿格位置
    /// </summary>
    public class IndexCVo
    {
        public int index;
    }

    /// <summary>
    /// 领取挖矿奖励、攻击和炸 boss 的回复，以及 boss 被击杀的推送：矿格位置和新出现的矿格
    /// </summary>
    public class MiningRewardSVo : CommonResult
    {
        public int index;
        public List<MiningElementVo> addItems;
    }

    public class SweepMiningSVo : CommonResult
    {
        public List<MiningSweepVo> sweeps;
    }

    public class GetSweepRewardCVo
    {
        public int id;
    }
}
