/*
 * Shows a small detail box for a card or an item at a given position. InitData keeps the
 * UIBagItemDetailsData, OnShowPanel places and fills the box, and OnHidePanel disposes the slot.
 */
using UIFramework;
using UnityEngine;

/// <summary>
/// 道具详情（长按道具或卡牌时显示，松开隐藏）：名字和拥有数量，显示在长按的位置
/// </summary>
public class UIItemDetailsPanel : UIBasePanel
{
    private UIBagItemDetailsData data;
    private Transform content;
    private UIBagItem bagItem;
    private UILabel itemName;
    private UILabel num;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.None;
        m_PanelProperty.panelType = UIPanelType.Dialog;
    }

    protected override void OnBindPanelElements()
    {
        content = transform.Find("Content");
        bagItem = new UIBagItem(GameObjectUtil.FindChildGO(content, "PART_Item"));
        itemName = GameObjectUtil.FindChildComponent<UILabel>(content, "Name");
        num = GameObjectUtil.FindChildComponent<UILabel>(content, "Num");
    }

    public override void InitData(PanelData panelData)
    {
        data = panelData.data as UIBagItemDetailsData;
    }

    protected override void OnShowPanel()
    {
        content.localPosition = data.pos + (Vector3)data.offset;
        // cardCfg wins when both are set, and itemCfg must be set when cardCfg is null.
        if (data.cardCfg != null)
        {
            // Cards show at star 1, with an empty count label.
            bagItem.UpdateCard(data.cardCfg.id, 1);
            itemName.text = data.cardCfg.name;
            num.text = string.Empty;
        }
        else
        {
            bagItem.UpdateItem(data.itemCfg.id, 0);
            itemName.text = data.itemCfg.name;
            // Items show the player's owned amount from UIBagDataMgr, while 0 is passed as the
            // slot's count.
            num.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(data.itemCfg.id).ToString();
        }
    }

    protected override void OnHidePanel()
    {
        bagItem.Dispose();
    }
}
