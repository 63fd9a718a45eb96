/// <summary>
/// VIP 表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class VIPCfgHelper : BaseCfgHelper<VIPCfgHelper, VIPCfg>
{
    public VIPCfgHelper()
    {
        AnalysisConfig(ConfigRule.VIP);
    }

    /// <summary>
    /// 最低哪一级 VIP 能扫荡这个难度；都不能时为 0
    /// </summary>
    public int GetFirstOpenSweep(int difficulty)
    {
        // The vip value -1 means no match yet. The loop keeps the smallest id whose
        // sweepDifficulty reaches difficulty, whatever the row order. For example, with rows (id
        // 3, sweep 2) and (id 1, sweep 1), difficulty 2 gives 3.
        int vip = -1;
        for (int i = 0; i < cfgList.Count; i++)
        {
            if (cfgList[i].sweepDifficulty >= difficulty && (vip < 0 || cfgList[i].id < vip))
            {
                vip = cfgList[i].id;
            }
        }
        return vip < 0 ? 0 : vip;
    }

    /// <summary>
    /// 当前 VIP 等级能否扫荡这个难度
    /// </summary>
    public bool GetMoppingUpJurisdiction(int difficulty)
    {
        // A VIP level with no row in the table cannot sweep anything.
        VIPCfg cfg = GetCfg(PlayerData.playerVo.vipLevel);
        return cfg != null && cfg.sweepDifficulty >= difficulty;
    }
}
