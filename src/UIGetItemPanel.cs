/*
 * Displays one gained item. InitData keeps the ItemData from the panel data, OnShowPanel fills the
 * slot and the name label, and OnHidePanel disposes the slot.
 */
using UIFramework;

/// <summary>
/// 获得道具的弹窗：道具格子、名字和数量
/// </summary>
public class UIGetItemPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;

    private ItemData item;
    private UIBagItem bagItem;
    private UILabel itemName;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.TransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        bagItem = new UIBagItem(GameObjectUtil.FindChildGO(transform, "PART_Item"));
        itemName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Name");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
    }

    public override void InitData(PanelData panelData)
    {
        // Data that is not an ItemData leaves item null.
        item = panelData.data as ItemData;
    }

    protected override void OnShowPanel()
    {
        bagItem.UpdateItem(item);
        // Example: num 5 gives the item's name followed by " x5".
        itemName.text = ItemCfgHelper.instance.GetItemName(item.item) + " x" + item.num;
    }

    protected override void OnHidePanel()
    {
        bagItem.Dispose();
    }
}
