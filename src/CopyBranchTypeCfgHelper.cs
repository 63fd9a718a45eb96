/// <summary>
/// 支线章节表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class CopyBranchTypeCfgHelper : BaseCfgHelper<CopyBranchTypeCfgHelper, CopyBranchTypeCfg>
{
    public CopyBranchTypeCfgHelper()
    {
        // Runs once, on the first read of instance, because BaseCfgHelper builds the singleton
        // with new().
        AnalysisConfig(ConfigRule.CopyBranchTypeCfg);
    }

    /// <summary>
    /// 最早开启的支线章节（evolve 最小）
    /// </summary>
    public CopyBranchTypeCfg GetFirst()
    {
        CopyBranchTypeCfg first = null;
        for (int i = 0; i < cfgList.Count; i++)
        {
            // Strict < keeps the earlier row on ties, and an empty table returns null. Example:
            // evolve values 5, 3, 3 pick the first 3.
            if (first == null || cfgList[i].evolve < first.evolve)
            {
                first = cfgList[i];
            }
        }
        return first;
    }
}
