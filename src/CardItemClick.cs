/// <summary>
/// 卡牌格子的点击回调
/// </summary>
public delegate void CardItemClick(PartCardItem vo);
