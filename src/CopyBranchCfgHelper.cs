/*
 * Branch-stage table helper that adds lookup by chapter (step) and a base-class view of a stage.
 * GetCfgByStep returns a new list, which is empty when no stage matches.
 */
using System.Collections.Generic;

/// <summary>
/// 支线关卡表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class CopyBranchCfgHelper : BaseCfgHelper<CopyBranchCfgHelper, CopyBranchCfg>
{
    /// <summary>
    /// 某个支线章节的所有关卡
    /// </summary>
    public List<CopyBranchCfg> GetCfgByStep(int step)
    {
        return cfgList.FindAll(a => a.step == step);
    }

    public CopyBaseCfg GetBaseCfg(int levelId)
    {
        return GetCfg(levelId);
    }
}
