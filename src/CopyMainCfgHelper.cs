/// <summary>
/// 主线关卡表。ConfigMgr.Init 加载时直接调用 AnalysisConfig
/// </summary>
public class CopyMainCfgHelper : BaseCfgHelper<CopyMainCfgHelper, CopyMainCfg>
{
    public CopyBaseCfg GetBaseCfg(int levelId)
    {
        return GetCfg(levelId);
    }
}
