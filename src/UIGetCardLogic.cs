/*
 * Closes the new-card popup and then has UIGetCardMgr check its queue, so that a waiting card can
 * be shown next.
 */
using UIFramework;

/// <summary>
/// 获得新卡牌的弹窗：关闭后显示排队中的下一张
/// </summary>
public class UIGetCardLogic : UIBaseLogic<UIGetCardPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = g =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.GetCard);
            PureSingleton<UIGetCardMgr>.instance.CheckQueue();
        };
    }
}
