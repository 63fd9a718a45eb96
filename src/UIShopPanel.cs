/*
 * Tabbed shop panel. Binding collects the ShopTap buttons, coloured or greyed by each shop's
 * module-open flag, into a UIGroup. In that group, CheckShop decides whether a tab may be
 * selected, and OnShopTapChange redraws the currency icons, balance, refresh cost and goods list.
 * InitData picks the starting tab. OnShowPanel may first open the sell-goods popup, then sets the
 * refresh time label and applies that tab. When a shop's data is not cached yet the list is hidden
 * and UIShopDataMgr requests it, while SetGroup, SetIsBuy and RefreshCurMoney let other code
 * update the open panel.
 */
using Logic;
using UnityEngine;
using System.Collections.Generic;

public class UIShopPanel : UIFramework.UIBasePanel
{
    public UIEventListener.VoidDelegate OnRefresh;

    UIShopItemListView itemListView;

    GameObject Currency;
    UISprite CurrencyIcon;
    UILabel currencyNum;

    UISprite costIcon;
    UILabel costNum;

    UILabel RefreshTime;
    //商店按钮组
    internal UIGroup ShopTapGroup;

    UIShopTap shopTap;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        itemListView = new UIShopItemListView(GameObjectUtil.FindChildGO(transform, "Animation/Panel"));
        Currency = GameObjectUtil.FindChildGO(transform, "Animation/Currency");
        CurrencyIcon = GameObjectUtil.FindChildComponent<UISprite>(transform, "Animation/Currency/CurrencyIcon");
        currencyNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Animation/Currency/Num");
        
        costIcon = GameObjectUtil.FindChildComponent<UISprite>(transform, "Animation/CostCurrency/CurrencyIcon");
        costNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Animation/CostCurrency/Num");

        RefreshTime = GameObjectUtil.FindChildComponent<UILabel>(transform, "Animation/NextTime/RefreshTime");

        var btnList = new List<GameObject>();
        var tapTransform = transform.Find("Animation/ShopTap");
        bool _open;
        // Children are looked up as "Btn_0", "Btn_1" and so on, so their count and names must
        // match the UIShopTap numbering; a greyed tab is still added to the group.
        for (int i = 0; i < tapTransform.childCount; i++)
        {
            var btnGo = GameObjectUtil.FindChildGO(tapTransform, "Btn_" + i);
            switch ((UIShopTap)i)
            {
                case UIShopTap.Tactics:
                    _open = (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Arena, false) == OpenFlag.Open);
                    break;
                case UIShopTap.Train:
                    _open = (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Training, false) == OpenFlag.Open);
                    break;
                case UIShopTap.Guild:
                    _open = (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Guild, false) == OpenFlag.Open);
                    break;
                // The Common tab, and any tab not listed, is always treated as open.
                default:
                    _open = true;
                    break;
            }

            if (_open)
            {
                btnGo.Colour();
            }
            else
            {
                btnGo.Gray();
            }

            btnList.Add(btnGo);
        }
        ShopTapGroup = new UIGroup(btnList, OnShopTapChange, CheckShop);
    }

    /// <summary>
    /// The open flag is checked here with true, unlike the false used when colouring the buttons.
    /// </summary>
    private bool CheckShop(int index)
    {
        shopTap = (UIShopTap)index;
        switch (shopTap)
        {
            case UIShopTap.Tactics:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Arena, true) == OpenFlag.Open;
            case UIShopTap.Train:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Training, true) == OpenFlag.Open;
            case UIShopTap.Guild:
                return BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Guild, true) == OpenFlag.Open;
            default:
                return true;
        }
    }

    private void OnShopTapChange(int index)
    {
        UIShopTap tap = (UIShopTap)index;
        ShopType shopType = UIShopUtil.GetShopType(tap);
        //刷新图标
        CurrencyIcon.spriteName = UIShopUtil.GetIconName(tap);
        costIcon.spriteName = UIShopUtil.GetIconName(MoneyType.Diamonds);
        RefreshCurMoney();
        // Reset first, so a shop whose data is still loading shows 0 as its refresh cost.
        costNum.text = "0";
        // The Common tab hides the currency balance.
        Currency.SetActive(tap != UIShopTap.Common);
        //错误情况处理
        if (!PureSingleton<UIShopDataMgr>.instance.ContainsKey(shopType))
        {
            itemListView.HideAll();
            return;
        }
        var curData = PureSingleton<UIShopDataMgr>.instance.allShopData[shopType];
        // The cost row is that of the next refresh: with 2 refreshes already made today, row 3's
        // refreshShop price is shown.
        var countCfg = BaseCfgHelper<BuyCountCfgHelper,BuyCountCfg>.instance.GetCfg(curData.refreshCountToDay + 1);
        costNum.text = countCfg.refreshShop.ToString();
        itemListView.UpdateList(curData.shopItems, curData.itemSold);
    }

    protected override void OnShowPanel()
    {
        if (PureSingleton<UIBagDataMgr>.instance.GetJustSell().Count > 0)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Shop_SellGoods);
        }
        UpdateRefreshTime();

        // Applies the tab set by InitData or the one last stored by CheckShop.
        ShopTapGroup.Change((int)shopTap);
    }
    protected override void AddDelegate()
    {
        // onClick receives the delegate that OnRefresh holds at this moment, so OnRefresh must be
        // assigned before AddDelegate runs; a later assignment does not reach the button.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Animation/RefreshBtn")).onClick = OnRefresh;
    }

    public void SetGroup(UIShopTap tap)
    {
        int index = (int)tap;
        // Only re-applies the tab that is already selected, which redraws it; any other tab leaves
        // the selection unchanged.
        if (ShopTapGroup.value == index)
        {
            ShopTapGroup.Change(index);
        }
    }

    public void RefreshCurMoney()
    {
        // Uses the group's current selection. The money type's number doubles as the item id whose
        // count is shown.
        UIShopTap tap = (UIShopTap)ShopTapGroup.value;
        MoneyType moneyType = UIShopUtil.GetMoneyType(tap);
        currencyNum.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)moneyType).ToString();
    }

    public void SetIsBuy(ShopType type, int index)
    {
        // Purchases in a shop other than the one on screen are ignored here.
        int tap = (int)UIShopUtil.GetShopTap(type);
        if (ShopTapGroup.value != tap)
        {
            return;
        }
        itemListView.SetIsBuy(index);
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        // Without panel data the panel opens on tab 0; otherwise panelData.data must hold a boxed
        // UIShopTap or its integer.
        shopTap = panelData == null ? 0 : (UIShopTap)panelData.data;
    }

    public void UpdateRefreshTime()
    {
        RefreshTime.text = PureSingleton<UIShopDataMgr>.instance.nextRefreshTime;
    }

    protected override void OnHidePanel()
    {
        if (itemListView != null) 
        {
            itemListView.Dispose();
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}
