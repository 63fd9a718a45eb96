/// <summary>
/// 矿格表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class MiningDropCfgHelper : BaseCfgHelper<MiningDropCfgHelper, MiningDropCfg>
{
    public MiningDropCfgHelper()
    {
        AnalysisConfig(ConfigRule.MiningDrop);
    }
}
