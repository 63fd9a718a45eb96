/// <summary>
/// 提示表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class TipsCfgHelper : BaseCfgHelper<TipsCfgHelper, TipsCfg>
{
    public TipsCfgHelper()
    {
        AnalysisConfig(ConfigRule.Tips);
    }

    /// <summary>
    /// 随机一条提示；表为空时是空串
    /// </summary>
    public string GetRandom()
    {
        // Without this check, Random.Range(0, 0) would give index 0 into an empty list.
        if (cfgList.Count == 0)
        {
            return string.Empty;
        }
        // The integer Range excludes its max, so the index runs from 0 to Count-1; the row's text
        // is a language key.
        return Language.text(cfgList[UnityEngine.Random.Range(0, cfgList.Count)].text);
    }
}
