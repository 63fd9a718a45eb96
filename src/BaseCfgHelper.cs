/*
 * Generic base for config-table helpers, with one lazily created singleton per concrete helper
 * type. AnalysisConfig pulls a JSON array from ConfigMgr and deserializes it through
 * DataSynHelper. It calls Init on each row and stores the row both in the ordered list and in the
 * dictionary under GetKey, and GetCfg and GetAllCfg read those two stores. A helper that calls
 * AnalysisConfig in its constructor parses its table on the first read of instance.
 */
using System.Collections.Generic;

/// <summary>
/// 配置表助手基类：把一张表（JSON 数组）解析成 TCfg 列表，并按 GetKey() 建索引。
/// instance 的类型是具体助手 THelper，所以通过基类名也能调到子类的方法。
/// </summary>
public class BaseCfgHelper<THelper, TCfg> where THelper : BaseCfgHelper<THelper, TCfg>, new() where TCfg : class, ICfg
{
    private static THelper _instance;

    public static THelper instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new THelper();
            }
            return _instance;
        }
    }

    protected List<TCfg> cfgList = new List<TCfg>();
    protected Dictionary<string, TCfg> cfgDic = new Dictionary<string, TCfg>();

    /// <summary>
    /// 取出表文本并追加到已有数据后面（语言表会多次调用）。
    /// ConfigMgr.GetJson 每个 key 只给一次，之后或表还没加载时返回空串，此时什么都不做。
    /// </summary>
    public virtual void AnalysisConfig(string key)
    {
        string json = ConfigMgr.instance.GetJson(key);
        if (string.IsNullOrEmpty(json))
        {
            return;
        }
        List<TCfg> list = DataSynHelper.ToObject<List<TCfg>>(json);
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            TCfg cfg = list[i];
            cfg.Init();
            cfgList.Add(cfg);
            // With duplicate keys the dictionary keeps the last row while the list keeps both, so
            // GetCfg and GetAllCfg can disagree.
            cfgDic[cfg.GetKey()] = cfg;
        }
    }

    public TCfg GetCfg(int id)
    {
        return GetCfg(id.ToString());
    }

    public TCfg GetCfg(string key)
    {
        TCfg cfg;
        if (key != null && cfgDic.TryGetValue(key, out cfg))
        {
            return cfg;
        }
        return null;
    }

    public List<TCfg> GetAllCfg()
    {
        // Returns the live list, not a copy, so a caller that changes it alters the helper's data.
        return cfgList;
    }
}
