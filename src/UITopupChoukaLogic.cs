/// <summary>
/// Makes the panel's OnNext callback call ShowItem on the same panel.
/// </summary>
public class UITopupChoukaLogic : UIBaseLogic<UITopupChoukaPanel>
{
    protected override void InitPanel()
    {
        panel.OnNext = g =>
        {
            panel.ShowItem();
        };
    }
}
