/// <summary>
/// 宝箱内容表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class TreasureBoxCfgHelper : BaseCfgHelper<TreasureBoxCfgHelper, TreasureBoxCfg>
{
    public TreasureBoxCfgHelper()
    {
        AnalysisConfig(ConfigRule.TreasureBox);
    }
}
