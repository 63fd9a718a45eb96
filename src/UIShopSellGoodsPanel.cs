/*
 * Popup listing the items in UIBagDataMgr's GetJustSell list with their total sale price;
 * UIShopPanel opens it when that list is not empty. OnShowPanel reuses a pool of UIBagItem cells,
 * and OnHidePanel disposes each of them.
 */
using Logic;
using UnityEngine;
using System.Collections.Generic;

public class UIShopSellGoodsPanel : UIFramework.UIBasePanel
{
    public  UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnGet;
    UIGrid grid;
    UILabel  TotalMoney;
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        grid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "ItemCost/Grid");
        TotalMoney = GameObjectUtil.FindChildComponent<UILabel>(transform, "PriceGolds/Label");
        
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CloseBtn")).onClick = OnClose;
        // onClick copies the delegates that OnClose and OnGet hold now, so the logic class must
        // set them before AddDelegate runs.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "GetBtn")).onClick = OnGet;
    }

    List<UIBagItem> WillSellList = new List<UIBagItem>();
    protected override void OnShowPanel()
    {
        var vos=PureSingleton<UIBagDataMgr>.instance.GetJustSell();
        // Grows the pool only as needed, so a later show with fewer items reuses cells and hides
        // the extra ones below.
        for (int i = WillSellList.Count; i < vos.Count; i++)
        {
            WillSellList.Add(BagItemUtil.GetBagItem(grid.gameObject));    
        }
        int totalPrice = 0;
        for (int i = 0; i < vos.Count; i++)
        {
            var item = vos[i];
            WillSellList[i].UpdateItem(item);
            // Sums price times count, so two entries at 10 × 3 and 5 × 4 give 50.
            totalPrice += item.Cfg.price*item.goodsNum;
        }
        for (int i = vos.Count; i < WillSellList.Count; i++)
        {
            WillSellList[i].go.SetActive(false);
        }
        // Asks the grid to lay out its cells again after some were shown or hidden.
        grid.repositionNow = true;
        TotalMoney.text = totalPrice.ToString();
    }

    protected override void OnHidePanel()
    {
        if (WillSellList!=null)
        {
            WillSellList.ForEach(item => item.Dispose());
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
