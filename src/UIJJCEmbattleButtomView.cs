/*
 * Shows the arena lineup as a row of reusable card slots under the grid, and handles the battle
 * button. UpdateList grows the slot pool only as far as it needs to and never shrinks it. Slots
 * beyond the current list are hidden rather than destroyed, and Dispose destroys every slot and
 * empties the pool. The battle button checks the size of the team held by UIPresetTeamMgr. If the
 * size is in range, it posts Hide_View for the PresetTeam panel.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

/// <summary>
/// 竞技场布阵的底栏：上阵卡牌格子（MyRanks/RanksPanel/Grid 下的 Card0..）和出战按钮 BattleBtn。
/// 竞技场的出战按钮检查上阵人数后保存队伍（队伍已在 UIJJCDataMgr 里），回到上一个界面；挑战时用这支队伍。
/// </summary>
public class UIJJCEmbattleButtomView : IDispose
{
    protected GameObject go;
    protected CardItemNture itemNture;
    protected GameObject grid;
    /// <summary>
    /// Pooled slots. Slot i always shows list[i], and slots past the end of the current list stay
    /// alive but hidden.
    /// </summary>
    protected List<PartCardItem> cardItems = new List<PartCardItem>();

    public UIJJCEmbattleButtomView(GameObject mGo, CardItemNture mItemNture)
    {
        go = mGo;
        itemNture = mItemNture;
        grid = GameObjectUtil.FindChild(mGo, "MyRanks/RanksPanel/Grid");
        MyEventListener.Get(GameObjectUtil.FindChild(mGo, "BattleBtn")).onClick = OnBattleClick;
    }

    /// <summary>
    /// 按顺序显示上阵的卡牌，多余的格子隐藏
    /// </summary>
    public void UpdateList(List<CardVo> list)
    {
        // Creates only the missing slots. With 3 slots and a list of 5, Card3 and Card4 are added
        // and the first three are reused.
        for (int i = cardItems.Count; i < list.Count; i++)
        {
            PartCardItem item = CardItemUtil.GetCardItem(grid, itemNture);
            item.go.name = "Card" + i;
            cardItems.Add(item);
        }
        for (int i = 0; i < cardItems.Count; i++)
        {
            cardItems[i].go.SetActive(i < list.Count);
            if (i < list.Count)
            {
                cardItems[i].UpdateItem(list[i]);
            }
        }
        // Asks the UIGrid to lay the slots out again after their visibility changed.
        grid.GetComponent<UIGrid>().repositionNow = true;
    }

    protected virtual void OnBattleClick(GameObject go)
    {
        int maxNum = PureSingleton<UIPresetTeamMgr>.instance.GetMaxNum();
        int ct = PureSingleton<UIPresetTeamMgr>.instance.cardIdList.Count;
        // A team of 0 cards, or of more than GetMaxNum cards, is rejected with a message that
        // names the limit. For example, with a maximum of 5 and 6 cards chosen, the text is shown
        // and the panel stays open.
        if (ct < 1 || ct > maxNum)
        {
            UIDialog.JustShowText(Language.text("battle_into_num", maxNum));
            return;
        }
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.PresetTeam);
    }

    public void Dispose()
    {
        cardItems.ForEach(a =>
        {
            a.Dispose();
            GameObjectUtil.Destroy(a.go);
        });
        cardItems.Clear();
    }
}
