/// <summary>
/// 排名奖励表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class RankRewardCfgHelper : BaseCfgHelper<RankRewardCfgHelper, RankRewardCfg>
{
    public RankRewardCfgHelper()
    {
        AnalysisConfig(ConfigRule.RankReward);
    }

    /// <summary>
    /// 名次所在的奖励档，没有时为 null
    /// </summary>
    public RankRewardCfg GetCfgByRank(int rank)
    {
        return cfgList.Find(a => a.minRank <= rank && rank <= a.maxRank);
    }
}
