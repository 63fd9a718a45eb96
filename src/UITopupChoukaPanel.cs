/*
 * Steps through the rewards of one treasure opening. InitData keeps the reply, and OnShowPanel
 * plays the opening animation and resets the position. Each ShowItem call then advances one reward
 * and updates the item view, name and progress, until the list runs out and the panel hides
 * itself.
 */
using UnityEngine;

/// <summary>
/// 开宝箱的结果（EPanelID.Treasure，数据 OpenTreasureSVo）：一次显示一个开出的东西，
/// 下一步按钮显示下一个，全部看完后关闭。开出的卡牌同时弹出获得卡牌。
/// </summary>
public class UITopupChoukaPanel : UIFramework.UIBasePanel
{
    public UIEventListener.VoidDelegate OnNext;

    UIShopNetVo.OpenTreasureSVo data;
    int showIndex;
    UIBagItem bagItem;
    UILabel itemName;
    UILabel progress;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        bagItem = new UIBagItem(GameObjectUtil.FindChildGO(transform, "PART_Item"));
        itemName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Name");
        progress = GameObjectUtil.FindChildComponent<UILabel>(transform, "Progress");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "NextBtn")).onClick = OnNext;
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        data = panelData.data as UIShopNetVo.OpenTreasureSVo;
    }

    protected override void OnShowPanel()
    {
        GetComponent<Animation>().Play(UIShopUtil.TreasureAnimationName);
        // Starts at -1 because ShowItem increments before reading, so the first call shows reward
        // 0.
        showIndex = -1;
        ShowItem();
    }

    /// <summary>
    /// 显示下一个开出的东西，没有了就关闭
    /// </summary>
    public void ShowItem()
    {
        showIndex++;
        // A null or fully viewed list hides the panel, so with no rewards it hides on the first
        // call.
        if (data.rewards == null || showIndex >= data.rewards.Count)
        {
            Hide();
            return;
        }
        TreasureBoxCfg cfg = BaseCfgHelper<TreasureBoxCfgHelper, TreasureBoxCfg>.instance.GetCfg(data.rewards[showIndex]);
        bagItem.UpdateItem(cfg);
        // With 3 rewards, the label reads 1/3, then 2/3, then 3/3.
        progress.text = (showIndex + 1) + "/" + data.rewards.Count;
        // A non-zero cardId marks a card reward, which also triggers the card popup. Otherwise the
        // item name and amount are shown.
        if (cfg.cardId != 0)
        {
            itemName.text = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(cfg.cardId).name;
            PureSingleton<UIGetCardMgr>.instance.ShowTreasureCard(cfg.cardId);
        }
        else
        {
            itemName.text = ItemCfgHelper.instance.GetItemName(cfg.itemId) + " x" + cfg.number;
        }
    }

    protected override void OnHidePanel()
    {
        bagItem.Dispose();
    }
}
