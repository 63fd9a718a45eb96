/// <summary>
/// 渠道 SDK 信息。本包用自己的账号系统（isMyAccount），平台号对应 PlatformCfg 的一行。
/// </summary>
public static class SDK
{
    public static int platformId = 1;

    /// <summary>
    /// 是否使用游戏自己的账号系统（不是渠道账号）
    /// </summary>
    public static bool isMyAccount = true;

    /// <summary>
    /// 当前平台的配置（配置表加载后才可用）
    /// </summary>
    public static PlatformCfg platformCfg
    {
        get { return BaseCfgHelper<PlatformCfgHelper, PlatformCfg>.instance.GetCfg(platformId); }
    }

    /// <summary>
    /// 用户唯一 ID（统计用）：当前玩家的账号 ID
    /// </summary>
    public static string GetUserUniqueID()
    {
        return PlayerData.playerVo.accountId;
    }
}
