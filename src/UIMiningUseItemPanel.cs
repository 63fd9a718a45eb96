/*
 * Confirms a mining reset. Each time the panel shows, it reads how many reset items the bag holds
 * and picks the tip text; Submit itself is a delegate assigned elsewhere.
 */
using UnityEngine;
using UIFramework;

/// <summary>
/// 重置矿区（EPanelID.Mining_UseItem）：有重置道具时用道具，否则花钻石
/// </summary>
public class UIMiningUseItemPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnCancel;
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnSubmit;

    UILabel TipLabel;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        TipLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Label");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CancelBtn")).onClick = OnCancel;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "SubmitBtn")).onClick = OnSubmit;
    }

    protected override void OnShowPanel()
    {
        int itemNum = PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.mining_reset_cost_item);
        // For example, with 3 reset items the tip names the item and shows 3; with 0 it shows
        // WorldRule.mining_reset_cost_diamond instead.
        if (itemNum > 0)
        {
            TipLabel.text = Language.text("ui_mining_resetByItem", ItemCfgHelper.instance.GetItemName(WorldRule.mining_reset_cost_item), itemNum);
        }
        else
        {
            TipLabel.text = Language.text("ui_mining_resetByDiamond", WorldRule.mining_reset_cost_diamond);
        }
    }
}
