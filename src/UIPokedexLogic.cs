/// <summary>
/// 图鉴：界面自己处理职业页签和点击
/// </summary>
public class UIPokedexLogic : UIBaseLogic<UIPokedexPanel>
{
    protected override void InitPanel()
    {
    }
}
