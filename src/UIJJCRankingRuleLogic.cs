/// <summary>
/// Gives the rule panel a close callback that posts Hide_View for the JJCRankingRule view.
/// </summary>
public class UIJJCRankingRuleLogic : UIBaseLogic<UIJJCRankingRulePanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = (g) =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.JJCRankingRule);
        };
    }
}
