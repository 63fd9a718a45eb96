/// <summary>
/// 竞技场段位规则
/// </summary>
public class UIJJCRuleLogic : UIBaseLogic<UIJJCRulePanel>
{
    protected override void InitPanel()
    {
        // The close button only posts Hide_View for JJCRule and changes no other state.
        panel.OnClose = (g) =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.JJCRule);
        };
    }
}
