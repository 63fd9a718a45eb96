/*
 * One shop grid cell. UpdateItem looks up the ShopCfg for a goods id and fills in the price icon,
 * price, name, item or card preview and sold-out mark; that config, kept in curCfg, then drives
 * the input handlers bound in OnBindItemElements. A tap checks config, sold state and funds before
 * showing a confirm dialog, whose OnBuy sends the purchase with the cell's index. A press held for
 * 300 ms opens the item or card details, and releasing hides them. The sold mark is the SaleEnd
 * object's active state, so only UpdateItem or SetIsBuy change it.
 */
using UnityEngine;

/// <summary>
/// Per-slot payload that UIShopItemListView hands to the grid: the ShopCfg id and whether that slot
/// is sold out.
/// </summary>
public class UIShopItemData
{
    public int shopID;
    public bool isSold;
    public UIShopItemData(int shopID, bool isSold)
    {
        this.shopID = shopID;
        this.isSold = isSold;
    }
}
public class UIShopItem : GridPartItem ,IDispose
{
    UISprite MoneyIcon;
    UILabel MoneyNum;
    UILabel ItemName;
    UIBagItem SellItem;
    //是否卖光
    GameObject SaleEnd;
    //商品配置表
    internal ShopCfg curCfg;
    public UIShopItem(GameObject go) {
        this.go = go;
    }
    public UIShopItem() { }
    /// <summary>
    /// 是否卖光了
    /// </summary>
    internal bool IsSold
    {
        set { SaleEnd.SetActive(value); }
        get { return SaleEnd.activeSelf; }
    }
    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent, initArgs);
        MoneyIcon = GameObjectUtil.FindChildComponent<UISprite>(go, "Price/zuan");
        MoneyNum = GameObjectUtil.FindChildComponent<UILabel>(go, "Price/NumLabel");
        ItemName = GameObjectUtil.FindChildComponent<UILabel>(go, "Name/Label");
        SellItem = new UIBagItem(GameObjectUtil.FindChild(go, "PART_Item"));
        SaleEnd = GameObjectUtil.FindChild(go, "SaleEnd");
        MyEventListener.Get(go).onClick = g =>
        {
            // curCfg stays null when UpdateItem was given an unknown id, so a tap only logs.
            if (curCfg == null)
            {
                OutLog.LogError("Error--- ShopItemClick  Cfg is null.");
                return;
            }
            if (IsSold)
            {
                UIDialog.JustShowText("ui_shop_isSold");
                return;
            }
            // The confirm dialog appears only when funds suffice; otherwise this handler does
            // nothing more.
            if (UIBagUtil.CheckMoneyEnough(curCfg.moneyType, curCfg.moneyNum))
            {
                UIDialog.ShowTwoBtn(UIShopUtil.GetBuyTips(curCfg),"ui_Confirm","ui_Cancel", OnBuy);
            }
        };
        //长按
        MyEventListener.Get(go).AddDelayPress(
            (g, pressed) =>
            {
                // After the 300 ms press, true opens the detail view and release hides it; a cell
                // with no config has no details to show.
                if (pressed && curCfg != null)
                {
                    UIFramework.PanelData detailData;
                    //物品
                    if (curCfg.sellType == SellType.Item)
                    {
                        detailData = new UIFramework.PanelData(new UIBagItemDetailsData(BaseCfgHelper<ItemCfgHelper,ItemCfg>.instance.GetCfg(curCfg.sellId),go.transform.UIPosition()));
                    }
                    else
                    {
                        detailData = new UIFramework.PanelData(new UIBagItemDetailsData(BaseCfgHelper<CardCfgHelper,CardCfg>.instance.GetCfg(curCfg.sellId),go.transform.UIPosition()));
                    }
                    MessageCenter.PostMessage(EMessage.Open_View, 
                        UIFramework.EPanelID.ItemDetails, 
                        detailData);
                }
                else
                {
                    MessageCenter.PostMessage(EMessage.Hide_View, 
                        UIFramework.EPanelID.ItemDetails);
                }
                
            }, 
            300);
    }
    /// <summary>
    /// 购买
    /// </summary>
    private void OnBuy()
    {
        // The cell's index goes out as the slot position; the reply's index is what
        // UIShopDataMgr.SetIsBuy later marks sold.
        ShopType pos = curCfg.pos;
        UIShopRequest.BuyItem(pos,index);
        // Only diamond prices are passed to TDGAUtil.OnPurchase, and this happens when the request
        // is sent, before any server reply.
        if (curCfg.moneyType==MoneyType.Diamonds)
        {
            TDGAUtil.OnPurchase("购买商城物品", 1, curCfg.moneyNum);
        }
        
    }

    public override void UpdateItem(object itemData)
    {
        var uishopdata=itemData as UIShopItemData;
        UpdateItem(uishopdata.shopID, uishopdata.isSold);
    }
    internal void UpdateItem(int shopID, bool isSold)
    {
        // A failed lookup leaves the labels from the previous data but sets curCfg to null, which
        // disables the tap and the long-press details.
        curCfg = BaseCfgHelper<ShopCfgHelper,ShopCfg>.instance.GetCfg(shopID);
        if (curCfg == null)
        {
            OutLog.LogError("商品ID有误,ID=" + shopID);
            return;
        }
        MoneyIcon.spriteName = UIShopUtil.GetIconName(curCfg.moneyType);
        MoneyNum.text = curCfg.moneyNum.ToString();
        // Any goods that are not SellType.Item are treated as cards, both for the name and for the
        // preview.
        if (curCfg.sellType == SellType.Item)
        {
            ItemName.text = BaseCfgHelper<ItemCfgHelper,ItemCfg>.instance.GetItemName(curCfg.sellId);
            SellItem.UpdateItem(curCfg.sellId, curCfg.sellParam);
        }
        else
        {
            ItemName.text = BaseCfgHelper<CardCfgHelper,CardCfg>.instance.GetCfg(curCfg.sellId).name;
            SellItem.UpdateCard(curCfg.sellId, curCfg.sellParam);
        }
        SaleEnd.SetActive(isSold);
    }

    

    /// <summary>
    /// Marks the cell sold without touching curCfg; the list view calls it for a confirmed
    /// purchase.
    /// </summary>
    internal void SetIsBuy()
    {
        SaleEnd.SetActive(true);
    }


    public void Dispose()
    {
        // SellItem is still null if the cell was never bound.
        if (SellItem != null)
        {
            SellItem.Dispose();
        }
    }
}
