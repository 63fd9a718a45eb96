/// <summary>
/// 奖励表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class RewardCfgHelper : BaseCfgHelper<RewardCfgHelper, RewardCfg>
{
    public RewardCfgHelper()
    {
        AnalysisConfig(ConfigRule.RewardCfg);
    }
}
