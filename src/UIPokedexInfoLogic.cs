/*
 * Wires the detail panel's close button to post Hide_View for PokedexInfo.
 */
using UIFramework;

/// <summary>
/// 图鉴详情：关闭按钮
/// </summary>
public class UIPokedexInfoLogic : UIBaseLogic<UIPokedexInfoPanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = g =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.PokedexInfo);
        };
    }
}
