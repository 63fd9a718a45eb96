/// <summary>
/// 战斗奖励表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class BattleRewardCfgHelper : BaseCfgHelper<BattleRewardCfgHelper, BattleRewardCfg>
{
    public BattleRewardCfgHelper()
    {
        AnalysisConfig(ConfigRule.BattleReward);
    }
}
