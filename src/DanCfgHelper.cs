using System.Collections.Generic;

/// <summary>
/// 段位表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class DanCfgHelper : BaseCfgHelper<DanCfgHelper, DanCfg>
{
    public DanCfgHelper()
    {
        AnalysisConfig(ConfigRule.DanCfg);
    }

    /// <summary>
    /// 某个大段位下的所有小段位
    /// </summary>
    public List<DanCfg> GetDanType(EDan type)
    {
        return cfgList.FindAll(a => a.danType == type);
    }
}
