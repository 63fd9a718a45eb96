/// <summary>
/// 功能开启判断。表由 ConfigMgr 原样存着，第一次用到时解析。
/// </summary>
public class ModuleOpenCfgHelper : BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>
{
    public ModuleOpenCfgHelper()
    {
        // The table is parsed in the constructor, so analysis happens when the helper instance is
        // first created.
        AnalysisConfig(ConfigRule.ModuleOpenCfg);
    }

    /// <summary>
    /// 按玩家等级、VIP 等级判断功能是否开启；没有配置的功能总是开启。showTip 时未开启会飘字提示。
    /// </summary>
    public OpenFlag CheackOpenFlag(ModuleType type, bool showTip = true)
    {
        // Rows are looked up by the enum member's name.
        ModuleOpenCfg cfg = GetCfg(type.ToString());
        if (cfg == null)
        {
            return OpenFlag.Open;
        }
        PlayerVo player = PlayerData.playerVo;
        OpenFlag flag = OpenFlag.Open;
        string tip = null;
        // The checks stop at the first failure: minimum level, then minimum VIP level, then
        // maxLevel, which applies only when it is positive. For example, minLevel 10 with level 8
        // gives Low_Level even if the VIP level is also too low.
        if (player.level < cfg.minLevel)
        {
            flag = OpenFlag.Low_Level;
            tip = Language.text("ui_main_openLv", cfg.minLevel);
        }
        else if (player.vipLevel < cfg.minVipLevel)
        {
            flag = OpenFlag.Low_VipLevel;
            tip = Language.text("ui_main_openVip", cfg.minVipLevel);
        }
        else if (cfg.maxLevel > 0 && player.level > cfg.maxLevel)
        {
            flag = OpenFlag.High_Level;
            tip = Language.text("ui_main_closeLv", cfg.maxLevel);
        }
        if (showTip && flag != OpenFlag.Open)
        {
            UIDialog.JustShowText(tip);
        }
        return flag;
    }
}
