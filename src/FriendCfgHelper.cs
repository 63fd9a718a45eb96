/// <summary>
/// 好友参数表。表由 ConfigMgr 原样存着，第一次用到时在构造里解析
/// </summary>
public class FriendCfgHelper : BaseCfgHelper<FriendCfgHelper, FriendCfg>
{
    public FriendCfgHelper()
    {
        AnalysisConfig(ConfigRule.FriendCfg);
    }
}
