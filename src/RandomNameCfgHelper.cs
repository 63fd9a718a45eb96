/*
 * Parses the random-name table on first instance access and returns the rows that match the
 * current language setting.
 */
using System.Collections.Generic;

/// <summary>
/// 随机名字表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class RandomNameCfgHelper : BaseCfgHelper<RandomNameCfgHelper, RandomNameCfg>
{
    public RandomNameCfgHelper()
    {
        AnalysisConfig(ConfigRule.RandomName);
    }

    /// <summary>
    /// 当前语言的所有行；还没选语言时用英文，同 LanguageCfg.GetText
    /// </summary>
    public List<RandomNameCfg> GetByLanguage()
    {
        // Any setting other than chinese, including none, falls back to english.
        SettingInfo.Langulage langulage = SettingData.setting.langulage == SettingInfo.Langulage.chinese ? SettingInfo.Langulage.chinese : SettingInfo.Langulage.english;
        return cfgList.FindAll(a => a.language == langulage);
    }
}
