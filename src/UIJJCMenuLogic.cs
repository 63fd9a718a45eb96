/*
 * Opens the ranked arena only when the Arena module is open. It sets isOpenJJCRank and sends the
 * rank info request, and the panel itself is opened when the reply arrives.
 */
using UIFramework;

/// <summary>
/// 竞技场菜单（主城竞技场按钮打开）：这里只有排位竞技场，
/// 与 EPanelID.JJC 一样先判断功能开启，再请求排位信息，回复到了由 UIJJCRankDataMgr 打开排位竞技场界面
/// </summary>
public class UIJJCMenuLogic : ILogicBase
{
    public void Show(EPanelID mPanelId, PanelData mData = null)
    {
        if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Arena) != OpenFlag.Open)
            return;
        PureSingleton<UIJJCRankDataMgr>.instance.isOpenJJCRank = true;
        UIJJCRankRequest.GetRankArenaInfo();
    }

    public void Hide()
    {
    }

    public void Destroy()
    {
    }
}
