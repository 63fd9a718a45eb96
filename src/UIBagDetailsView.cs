/*
 * Fills the detail pane for either a bag item or a compound recipe. The two Show methods toggle
 * the same widgets in opposite ways: goods show price and sell/use buttons and hide the materials,
 * while recipes hide those and show the material slots and the compound button. Widgets are found
 * once in OnBindPanelElements, which must run before either Show method.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 选中道具的详情（Animation/Details）：道具、名字、拥有数量、售价，出售/使用按钮；
/// 合成配方显示需要的材料（Need/Need0..）和合成按钮
/// </summary>
public class UIBagDetailsView : UIBagBaseView
{
    UIBagItem bagItem;
    UILabel itemName;
    UILabel num;
    UILabel price;
    GameObject sellBtn;
    GameObject useBtn;
    GameObject compoundBtn;
    GameObject need;
    List<UINeedItem> needItems;

    public UIBagDetailsView(UIBagPanel parent, GameObject go) : base(parent, go)
    {
    }

    protected override void OnBindPanelElements()
    {
        bagItem = new UIBagItem(GameObjectUtil.FindChild(go, "PART_Item"));
        itemName = GameObjectUtil.FindChildComponent<UILabel>(go, "Name");
        num = GameObjectUtil.FindChildComponent<UILabel>(go, "Num");
        price = GameObjectUtil.FindChildComponent<UILabel>(go, "Price");
        sellBtn = GameObjectUtil.FindChild(go, "SellBtn");
        useBtn = GameObjectUtil.FindChild(go, "UseBtn");
        compoundBtn = GameObjectUtil.FindChild(go, "CompoundBtn");
        need = GameObjectUtil.FindChild(go, "Need");
        needItems = new List<UINeedItem>();
        // Children of Need must be named Need0, Need1 and so on in order; the slot count limits
        // how many materials can be shown.
        for (int i = 0; i < need.transform.childCount; i++)
        {
            needItems.Add(new UINeedItem(GameObjectUtil.FindChild(need, "Need" + i), false));
        }
    }

    /// <summary>
    /// 背包里的道具：能卖的（有售价）显示出售，体力卡和经验卡显示使用
    /// </summary>
    public void ShowGoods(GoodsSVo goods)
    {
        ItemCfg cfg = goods.Cfg;
        bagItem.UpdateItem(goods);
        itemName.text = cfg.name;
        num.text = Language.text("ui_bag_have", goods.goodsNum);
        // The price label and sell button appear only when the price is above 0, so an item priced
        // 0 hides both.
        price.gameObject.SetActive(cfg.price > 0);
        price.text = Language.text("ui_bag_price", cfg.price);
        sellBtn.SetActive(cfg.price > 0);
        useBtn.SetActive(cfg.type == EItemType.PowerCard || cfg.type == EItemType.ExpCard);
        need.SetActive(false);
        compoundBtn.SetActive(false);
    }

    /// <summary>
    /// 合成配方：目标道具和需要的材料
    /// </summary>
    public void ShowRecipe(ItemCfg cfg)
    {
        bagItem.UpdateItem(cfg.id, 0);
        itemName.text = cfg.name;
        // The owned count comes from bag data, since a recipe has no goods entry of its own.
        num.text = Language.text("ui_bag_have", PureSingleton<UIBagDataMgr>.instance.GetItemNum(cfg.id));
        price.gameObject.SetActive(false);
        sellBtn.SetActive(false);
        useBtn.SetActive(false);
        need.SetActive(true);
        // Slots beyond the recipe's needItem list are hidden; e.g. 2 materials and 4 slots fill
        // Need0 and Need1 and hide Need2 and Need3. Materials beyond the slot count are not shown.
        for (int i = 0; i < needItems.Count; i++)
        {
            if (i < cfg.needItem.Count)
            {
                needItems[i].UpdateData(cfg.needItem[i]);
            }
            else
            {
                needItems[i].go.SetActive(false);
            }
        }
        compoundBtn.SetActive(true);
    }
}
