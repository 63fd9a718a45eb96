/*
 * Maps each treasure type config to a prefab box by position and keeps one cost label per box. A
 * box is opened through UIShopRequest.BuyTreasure when it is free or affordable. Cost labels are
 * refreshed on show and can be refreshed again from outside through RefreshBox.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 宝箱：Boxes/Box0.. 依次对应 TreasureTypeCfg 的每一行，显示开箱花费的钻石；
/// 第一种宝箱到了 nextFreeOpenTime 可以免费开。点 OpenBtn 开箱（不免费时先检查钻石）。
/// </summary>
public class UITreasurePanel : UIFramework.UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;

    List<TreasureTypeCfg> cfgs;
    List<UILabel> costLabels = new List<UILabel>();

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        cfgs = BaseCfgHelper<TreasureTypeCfgHelper, TreasureTypeCfg>.instance.GetAllCfg();
        Transform boxes = transform.Find("Boxes");
        for (int i = 0; i < boxes.childCount; i++)
        {
            GameObject box = GameObjectUtil.FindChildGO(boxes, "Box" + i);
            // With 3 configs and 4 child boxes, Box3 is hidden and gets no open handler. Its label
            // is still collected, so costLabels[i] stays aligned with box i.
            box.SetActive(i < cfgs.Count);
            costLabels.Add(GameObjectUtil.FindChildComponent<UILabel>(box, "Cost"));
            if (i < cfgs.Count)
            {
                // Copied into a local so each handler keeps its own index.
                int index = i;
                MyEventListener.Get(GameObjectUtil.FindChildGO(box, "OpenBtn")).onClick = g => OnOpen(index);
            }
        }
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    protected override void OnShowPanel()
    {
        RefreshBox();
    }

    bool IsFree(int index)
    {
        // Only the first type can be free, and only once server time has reached the player's
        // nextFreeOpenTime.
        return index == 0 && TimerManager.serviceTime >= PlayerData.playerVo.nextFreeOpenTime;
    }

    void OnOpen(int index)
    {
        TreasureTypeCfg cfg = cfgs[index];
        // When the box is free, the diamond check is skipped because || stops at the first true
        // test.
        if (IsFree(index) || UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, cfg.costDiamonds))
        {
            UIShopRequest.BuyTreasure(cfg.id);
        }
    }

    /// <summary>
    /// 刷新每个宝箱的花费（免费时间变化后）
    /// </summary>
    public void RefreshBox()
    {
        for (int i = 0; i < cfgs.Count && i < costLabels.Count; i++)
        {
            costLabels[i].text = IsFree(i) ? Language.text("ui_treasure_free") : Language.text("ui_shop_diamondPrice", cfgs[i].costDiamonds);
        }
    }
}
