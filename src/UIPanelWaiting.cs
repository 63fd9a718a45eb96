/*
 * Shows and closes the PanelWaiting overlay; ShowPanel also opens a given panel from a deferred
 * callback.
 */
using UIFramework;
using TorleMex;

public class UIPanelWaiting
{
    public static void Show()
    {
        UIManager.Instance.ShowPanel<UIPanelWaitingPanel>(EPanelID.PanelWaiting);
    }

    /// <summary>
    /// 等待界面，关闭等待界面后调用打开面板
    /// </summary>
    /// <param name="panelId"></param>
    public static void ShowPanel(EPanelID panelId)
    {
        Show();
        // The overlay is hidden and Open_View is posted from the DoFrameOnce callback rather than
        // right away, so the overlay stays up until then.
        TimerManager.instance.DoFrameOnce(1, () =>
        {
            Hide();
            MessageCenter.PostMessage(EMessage.Open_View, panelId);
        });
    }
    
    public static void Hide()
    {
        UIManager.Instance.ClosePanel(EPanelID.PanelWaiting);
    }
}
