/// <summary>
/// 支线关卡配置，step 为所属支线章节（CopyBranchTypeCfg.evolve）
/// </summary>
public class CopyBranchCfg : CopyBaseCfg
{
    /// <summary>
    /// 难度（星级 1-3）
    /// </summary>
    public int difficulty;
    public string sectionName;

    /// <summary>
    /// 今天是否已完成（副本信息的 finishedList 里有它）
    /// </summary>
    public bool isFinish
    {
        get
        {
            UICopyNetVo.FubenInfoSVo copyInfo = PureSingleton<UICopyDataMgr>.instance.copyInfo;
            return copyInfo != null && copyInfo.finishedList.Contains(id);
        }
    }
}
