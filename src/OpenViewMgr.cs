/*
 * Keeps a list of panels waiting for data, each at most once. OpenView posts Open_View only for a
 * listed panel and removes it, so repeated calls do nothing.
 */
using System.Collections.Generic;
using UIFramework;

/// <summary>
/// 记住玩家已点开、正在等服务器数据的界面；数据到了再由 OpenView 打开
/// </summary>
public class OpenViewMgr : PureSingleton<OpenViewMgr>
{
    private List<EPanelID> waitViews = new List<EPanelID>();

    public void AddView(EPanelID panelId)
    {
        if (!waitViews.Contains(panelId))
        {
            waitViews.Add(panelId);
        }
    }

    public void OpenView(EPanelID panelId)
    {
        if (waitViews.Remove(panelId))
        {
            MessageCenter.PostMessage(EMessage.Open_View, panelId);
        }
    }
}
