/*
 * Lays out one slot per reward, items first and then cards. The slots are a pooled list of
 * UIBagItem under the grid that grows but never shrinks.
 */
using System.Collections.Generic;
using UIFramework;

/// <summary>
/// 奖励弹窗：每个道具、每张卡牌一个格子，点关闭隐藏
/// </summary>
public class UIGetRewardPanel : UIBasePanel
{
    private RewardResultVo reward;
    private UIGrid grid;
    private List<UIBagItem> items = new List<UIBagItem>();

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        grid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "Grid");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = g => Hide();
    }

    public override void InitData(PanelData panelData)
    {
        reward = panelData.data as RewardResultVo;
    }

    protected override void OnShowPanel()
    {
        int count = reward.items.Count + reward.cards.Count;
        // 格子重复使用，不够时再创建
        for (int i = items.Count; i < count; i++)
        {
            items.Add(BagItemUtil.GetBagItem(grid.gameObject));
        }
        for (int i = 0; i < reward.items.Count; i++)
        {
            items[i].UpdateItem(reward.items[i].itemId, reward.items[i].num);
        }
        for (int i = 0; i < reward.cards.Count; i++)
        {
            // Card i goes to slot items.Count + i. With 2 items and 3 cards, the cards use slots 2
            // to 4.
            items[reward.items.Count + i].UpdateCard(reward.cards[i].cardBaseId, reward.cards[i].star);
        }
        // Slots left over from a larger earlier reward are hidden. For example, 5 slots and 3
        // rewards hide slots 3 and 4.
        for (int i = count; i < items.Count; i++)
        {
            items[i].go.SetActive(false);
        }
        // Asks the NGUI grid to lay out its children again, since slots may have been added or
        // hidden.
        grid.repositionNow = true;
    }

    protected override void OnHidePanel()
    {
        // Disposes every slot but keeps them in the list for the next show.
        items.ForEach(item => item.Dispose());
    }
}
