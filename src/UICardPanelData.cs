/// <summary>
/// 打开卡牌详情界面的数据：卡牌和要显示的页签
/// </summary>
public class UICardPanelData
{
    public CardVo card;
    public EUICardAction actionType;

    /// <summary>
    /// Both values are stored as given; neither is checked here.
    /// </summary>
    public UICardPanelData(CardVo card, EUICardAction actionType)
    {
        this.card = card;
        this.actionType = actionType;
    }
}
