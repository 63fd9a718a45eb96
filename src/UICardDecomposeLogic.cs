/*
 * Confirm sends a decompose request for the panel's card; UICardReception closes the panel once
 * the server reports success.
 */
using UIFramework;

/// <summary>
/// 卡牌分解确认：确认发送分解请求，关闭隐藏界面
/// </summary>
public class UICardDecomposeLogic : UIBaseLogic<UICardDecomposePanel>
{
    protected override void InitPanel()
    {
        panel.OnConfirm = g =>
        {
            UICardRequest.Decompose(panel.card.cardId);
        };
        panel.OnClose = g =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.CardDecompose);
        };
    }
}
