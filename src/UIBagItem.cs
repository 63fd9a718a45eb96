/*
 * Draws one item slot: a border sprite, an icon texture and a count label. Several overloads wrap
 * their argument in a UIBagItemData and all funnel into one UpdateItem. Cards are drawn by icon
 * alone. Items resolve their id and count from goods, a recipe config or a raw id, look up
 * ItemCfg, and pick the fragment border for card fragments. Every update activates the slot, and
 * SetView still works when the prefab lacks any of the three parts.
 */
using UnityEngine;

/// <summary>
/// 道具格子（PART_Item）：根节点 UISprite 为底框，子节点 Icon（UITexture）、Num（UILabel）。
/// 显示道具或卡牌，显示时激活格子；Dispose 只释放图标，之后还能继续使用。
/// </summary>
public class UIBagItem : IDispose
{
    public GameObject go;
    UISprite frame;
    UITexture icon;
    UILabel numLabel;

    public UIBagItem(GameObject go)
    {
        this.go = go;
        frame = go.GetComponent<UISprite>();
        icon = GameObjectUtil.FindChildComponent<UITexture>(go, "Icon");
        numLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Num");
    }

    /// <summary>
    /// 空格子
    /// </summary>
    public void UpdateItem()
    {
        go.SetActive(true);
        SetView(UIBagUtil.GetBorderName(false), null, string.Empty);
    }

    public void UpdateItem(int id, int num)
    {
        UpdateItem(new UIBagItemData(id, num));
    }

    public void UpdateItem(ItemData itemData)
    {
        UpdateItem(new UIBagItemData(itemData));
    }

    public void UpdateItem(GoodsSVo goods)
    {
        UpdateItem(new UIBagItemData(goods));
    }

    public void UpdateItem(DropOutCfg outCfg)
    {
        UpdateItem(new UIBagItemData(outCfg));
    }

    public void UpdateItem(TreasureBoxCfg boxCfg)
    {
        UpdateItem(new UIBagItemData(boxCfg));
    }

    public void UpdateCard(int cardId, int star)
    {
        UIBagItemData cardData = new UIBagItemData(cardId);
        cardData.cardStar = star;
        UpdateItem(cardData);
    }

    public void UpdateItem(UIBagItemData itemData)
    {
        go.SetActive(true);
        // A non-zero CardID takes precedence over every item field; the count label is cleared,
        // and a missing card config leaves the icon empty.
        if (itemData.CardID != 0)
        {
            CardCfg cardCfg = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(itemData.CardID);
            SetView(UIBagUtil.GetBorderName(false), cardCfg == null ? null : cardCfg.icon, string.Empty);
            return;
        }
        int id = itemData.id;
        int num = itemData.num;
        // Goods take precedence over ItemCfg, which in turn overrides the raw id and num.
        if (itemData.goods != null)
        {
            id = itemData.goods.baseId;
            num = itemData.goods.goodsNum;
        }
        else if (itemData.ItemCfg != null)
        {
            // 只给配置时显示背包里的数量
            id = itemData.ItemCfg.id;
            num = PureSingleton<UIBagDataMgr>.instance.GetItemNum(id);
        }
        ItemCfg cfg = ItemCfgHelper.instance.GetCfg(id);
        bool isFragment = cfg != null && cfg.type == EItemType.CardFragment;
        // The count appears only above 1 unless alwayHaveNum is set: num 1 shows nothing, while
        // num 0 with alwayHaveNum shows "0".
        SetView(UIBagUtil.GetBorderName(isFragment), cfg == null ? null : cfg.icon,
            num > 1 || itemData.alwayHaveNum ? num.ToString() : string.Empty);
    }

    public void SetNumColor(Color color)
    {
        if (numLabel != null)
        {
            numLabel.color = color;
        }
    }

    void SetView(string frameName, string iconName, string num)
    {
        if (frame != null)
        {
            frame.spriteName = frameName;
        }
        if (icon != null)
        {
            // An empty or null icon name clears the texture instead of loading one.
            icon.mainTexture = string.IsNullOrEmpty(iconName) ? null : AssetMgr.LoadIcon(iconName);
        }
        if (numLabel != null)
        {
            numLabel.text = num;
        }
    }

    public void Dispose()
    {
        if (icon != null)
        {
            icon.mainTexture = null;
        }
    }
}
