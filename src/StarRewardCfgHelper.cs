/// <summary>
/// 副本星级宝箱表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class StarRewardCfgHelper : BaseCfgHelper<StarRewardCfgHelper, StarRewardCfg>
{
    public StarRewardCfgHelper()
    {
        AnalysisConfig(ConfigRule.StarReward);
    }
}
