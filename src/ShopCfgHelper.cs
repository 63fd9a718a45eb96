/// <summary>
/// 商店表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class ShopCfgHelper : BaseCfgHelper<ShopCfgHelper, ShopCfg>
{
    public ShopCfgHelper()
    {
        AnalysisConfig(ConfigRule.Shop);
    }
}
