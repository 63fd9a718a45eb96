/// <summary>
/// VIP 礼包表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class VIPGiftCfgHelper : BaseCfgHelper<VIPGiftCfgHelper, VIPGiftCfg>
{
    public VIPGiftCfgHelper()
    {
        AnalysisConfig(ConfigRule.VIPGift);
    }
}
