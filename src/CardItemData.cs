/// <summary>
/// 碎片格子（UICardPieceItem）的数据
/// </summary>
public class CardItemData
{
    /// <summary>
    /// Wrapper that LoopGrid stores as object; CardLibraryView.ShowPieces builds one for each card.
    /// </summary>
    public CardVo cardVo;

    public CardItemData(CardVo cardVo)
    {
        this.cardVo = cardVo;
    }
}
