/*
 * Holds the latest MiracleInfoVo. SetMiracleInfo stores it, posts Miracle_SetInfo and asks
 * OpenViewMgr to open MiracleBattle, and Dispose, reached through the DisposeDataMgr registration,
 * sets it back to null.
 */
using UIFramework;

/// <summary>
/// 奇迹噩梦数据；还没收到信息时 miracleInfo 为 null
/// </summary>
public class UIMiracleDataMgr : PureSingleton<UIMiracleDataMgr>, IDispose
{
    public MiracleInfoVo miracleInfo;

    public UIMiracleDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    /// <summary>
    /// 保存奇迹噩梦信息，发 Miracle_SetInfo；玩家点开了奇迹噩梦在等数据时打开它
    /// </summary>
    public void SetMiracleInfo(MiracleInfoVo info)
    {
        miracleInfo = info;
        MessageCenter.PostMessage(EMessage.Miracle_SetInfo);
        PureSingleton<OpenViewMgr>.instance.OpenView(EPanelID.MiracleBattle);
    }

    public void Dispose()
    {
        miracleInfo = null;
    }
}
