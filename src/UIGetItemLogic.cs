/*
 * Closes the item popup, then lets UIGetItemMgr open the next queued item, one item per close.
 */
using UIFramework;

/// <summary>
/// 获得道具的弹窗：关闭后显示排队中的下一个
/// </summary>
public class UIGetItemLogic : UIBaseLogic<UIGetItemPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = g =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Common_GetItem);
            UIGetItemMgr.CheckQueue();
        };
    }
}
