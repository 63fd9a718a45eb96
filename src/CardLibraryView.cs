/*
 * Drives one scroll view whose Grid child holds either card slots or piece slots. Card slots live
 * in cardItems, where SetCardCount grows or hides them. Piece slots are handled by a LoopGrid
 * created on first use. Each UpdateList empties the mode it is not showing, fills the other, then
 * asks the UIGrid to reposition. UpdateBattleMark touches only card slots and reads the card each
 * slot was last given.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 卡牌列表（Scroll View/Grid）：卡牌页用卡牌格子（PART_Card），碎片页用碎片格子（PART_CardPiece），
/// 图鉴用只有配置的卡牌格子。格子按需创建、重复使用；Dispose 后下次刷新时重新创建。
/// </summary>
public class CardLibraryView : IDispose
{
    public GameObject go { get; private set; }

    private CardItemNture nture;
    private GameObject grid;
    private UIScrollView scrollView;
    private List<PartCardItem> cardItems = new List<PartCardItem>();
    private LoopGrid<UICardPieceItem> pieceGrid;

    public CardLibraryView(GameObject scrollView, CardItemNture nture)
    {
        go = scrollView;
        this.nture = nture;
        this.scrollView = scrollView.GetComponent<UIScrollView>();
        grid = GameObjectUtil.FindChild(scrollView, "Grid");
    }

    /// <summary>
    /// 拥有的卡牌：卡牌页或碎片页
    /// </summary>
    public void UpdateList(List<CardVo> list, EUICardType type)
    {
        if (type == EUICardType.Card)
        {
            // Clears the piece grid first because both kinds of slot sit under the same Grid
            // object.
            ShowPieces(null);
            SetCardCount(list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                cardItems[i].UpdateItem(list[i]);
            }
        }
        else
        {
            // Hides every card slot but keeps the objects, so they are reused when the view
            // switches back to the card page.
            SetCardCount(0);
            ShowPieces(list);
        }
        grid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// 图鉴：只有配置的卡牌
    /// </summary>
    public void UpdateList(List<CardCfg> list)
    {
        ShowPieces(null);
        SetCardCount(list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            cardItems[i].UpdateItem(list[i].id, 1);
        }
        grid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// 已上阵的卡牌显示上阵标记（布阵界面）
    /// </summary>
    public void UpdateBattleMark()
    {
        for (int i = 0; i < cardItems.Count; i++)
        {
            if (cardItems[i].cardVo != null)
                cardItems[i].SetBattleMark(PureSingleton<UIPresetTeamMgr>.instance.isInBattle(cardItems[i].cardVo.cardId));
        }
    }

    private void SetCardCount(int count)
    {
        // The list only grows. With 3 slots and count 5, Card3 and Card4 are created. With count 2
        // nothing is created, and slots 2 to 4 are just deactivated.
        for (int i = cardItems.Count; i < count; i++)
        {
            PartCardItem item = CardItemUtil.GetCardItem(grid, nture);
            item.go.name = "Card" + i;
            cardItems.Add(item);
        }
        for (int i = 0; i < cardItems.Count; i++)
        {
            cardItems[i].go.SetActive(i < count);
        }
    }

    private void ShowPieces(List<CardVo> list)
    {
        if (list == null)
        {
            if (pieceGrid != null)
                pieceGrid.ResetData(null);
            return;
        }
        if (pieceGrid == null)
        {
            pieceGrid = new LoopGrid<UICardPieceItem>(grid, "UI_Cards/PART_CardPiece", scrollView);
        }
        pieceGrid.ResetData(list.ConvertAll(a => (object)new CardItemData(a)));
    }

    public void Dispose()
    {
        // Destroys every card slot's object and empties the list, so the next SetCardCount starts
        // from zero and creates them again.
        cardItems.ForEach(a =>
        {
            a.Dispose();
            GameObjectUtil.Destroy(a.go);
        });
        cardItems.Clear();
        if (pieceGrid != null)
        {
            pieceGrid.Dispose();
        }
    }
}
