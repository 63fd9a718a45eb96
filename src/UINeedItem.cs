/*
 * Fills one material slot from an ItemData. UpdateData always shows the slot, clears it on null,
 * and otherwise shows the item with a piece or normal border and the owned-versus-needed count
 * from the bag. The last data is kept so that a click on a piece slot can read its config and
 * needed count.
 */
using UnityEngine;

/// <summary>
/// 需要的材料：PART_Item 显示材料，Num 显示 "拥有/需要"（不够时红色）。isPiece 的格子是碎片，
/// 点击可以兑换的碎片（needItem 不为空）打开万能碎片兑换，进度条按需要的数量
/// </summary>
public class UINeedItem : IDispose
{
    public GameObject go;
    UIBagItem item;
    UILabel numLabel;
    bool isPiece;
    ItemData data;

    public UINeedItem(GameObject go, bool isPiece)
    {
        this.go = go;
        this.isPiece = isPiece;
        item = new UIBagItem(GameObjectUtil.FindChild(go, "PART_Item"));
        numLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Num");
        if (isPiece)
        {
            MyEventListener.Get(go).onClick = OnPieceClick;
        }
    }

    /// <summary>
    /// data 为空时显示空格子
    /// </summary>
    public void UpdateData(ItemData data)
    {
        // The slot is activated even when data is null, so an empty slot still appears as a blank
        // frame.
        go.SetActive(true);
        this.data = data;
        if (data == null)
        {
            item.UpdateItem();
            numLabel.text = string.Empty;
            return;
        }
        item.UpdateItem(data.item, 0);
        // The border is changed only when the item root carries a UISprite.
        UISprite frame = item.go.GetComponent<UISprite>();
        if (frame != null)
        {
            frame.spriteName = UIBagUtil.GetBorderName(isPiece);
        }
        numLabel.text = TextUtil.GetProgressText(PureSingleton<UIBagDataMgr>.instance.GetItemNum(data.item), data.num);
    }

    void OnPieceClick(GameObject g)
    {
        ItemCfg cfg = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(data.item);
        if (cfg.needItem.Count > 0)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.CardChangePiece,
                new UIFramework.PanelData(new UICardChangePieceData(cfg, data.num)));
        }
    }

    public void Dispose()
    {
        item.Dispose();
    }
}
