/*
 * Lets the player pick how many of one bag item to sell or use. InitData stores the item and mode,
 * and OnShowPanel fills the item view and resets the count to 1. The minus, plus and max buttons
 * all go through SetCount, which keeps count inside 1..goodsNum and refreshes the labels.
 */
using UIFramework;

/// <summary>
/// 选择出售/使用的数量（1 到拥有数量）；出售时显示总价（售价 × 数量）
/// </summary>
public class UISaleNumPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnConfirm;

    /// <summary>
    /// Set only in InitData. It is public so the logic class can read the item and mode when
    /// building the request.
    /// </summary>
    public Bag2SaleNumVo data { get; private set; }
    public int count { get; private set; }

    UIBagItem bagItem;
    UILabel itemName;
    UILabel countLabel;
    UILabel priceLabel;
    UILabel confirmLabel;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        bagItem = new UIBagItem(GameObjectUtil.FindChildGO(transform, "PART_Item"));
        itemName = GameObjectUtil.FindChildComponent<UILabel>(transform, "Name");
        countLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Count");
        priceLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Price");
        confirmLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "ConfirmBtn/Label");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ConfirmBtn")).onClick = OnConfirm;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "SubBtn")).onClick = g => SetCount(count - 1);
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "AddBtn")).onClick = g => SetCount(count + 1);
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "MaxBtn")).onClick = g => SetCount(data.goods.goodsNum);
    }

    public override void InitData(PanelData panelData)
    {
        data = panelData.data as Bag2SaleNumVo;
    }

    protected override void OnShowPanel()
    {
        bagItem.UpdateItem(data.goods);
        itemName.text = data.goods.Cfg.name;
        priceLabel.gameObject.SetActive(data.type == SendType.Sell);
        confirmLabel.text = Language.text(data.type == SendType.Sell ? "ui_bag_sell" : "ui_bag_use");
        SetCount(1);
    }

    private void SetCount(int value)
    {
        // The clamp keeps every button in range. With 5 owned, pressing plus at 5 asks for 6 and
        // stays at 5, and pressing minus at 1 asks for 0 and stays at 1.
        count = UnityEngine.Mathf.Clamp(value, 1, data.goods.goodsNum);
        countLabel.text = count.ToString();
        // The total is unit price times count: price 20 with count 3 gives 60. The label is also
        // updated in use mode, where it is hidden.
        priceLabel.text = Language.text("ui_bag_sellPrice", data.goods.Cfg.price * count);
    }

    protected override void OnHidePanel()
    {
        bagItem.Dispose();
    }
}
