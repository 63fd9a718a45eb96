/*
 * Drop table helper that parses its table on the first read of instance. GetByGroup returns every
 * row of a drop group as a new list, empty if none match.
 */
using System.Collections.Generic;

/// <summary>
/// 掉落表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class DropOutCfgHelper : BaseCfgHelper<DropOutCfgHelper, DropOutCfg>
{
    public DropOutCfgHelper()
    {
        AnalysisConfig(ConfigRule.DropOutCfg);
    }

    public List<DropOutCfg> GetByGroup(int group)
    {
        return cfgList.FindAll(a => a.group == group);
    }
}
