/// <summary>
/// 所有语言表（错误、界面、战斗、卡牌……）都汇总到这里，ConfigMgr 对每张表调一次 AnalysisConfig
/// </summary>
public class LanguageCfgHelper : BaseCfgHelper<LanguageCfgHelper, LanguageCfg>
{
    /// <summary>
    /// key 在当前语言下的文字；没有这个 key 时返回 null
    /// </summary>
    public string GetText(string key, SettingInfo.Langulage langulage)
    {
        LanguageCfg cfg = GetCfg(key);
        if (cfg == null)
        {
            return null;
        }
        return cfg.GetText(langulage);
    }
}
