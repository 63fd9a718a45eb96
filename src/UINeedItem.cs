using UnityEngine;

/// <summary>
/// 需要的材料：PART_Item 显示材料，Num 显示 "拥有/需要"（不够时红色）。isPiece 的格子是碎片。
/// </summary>
public class UINeedItem : IDispose
{
    public GameObject go;
    UIBagItem item;
    UILabel numLabel;
    bool isPiece;

    public UINeedItem(GameObject go, bool isPiece)
    {
        this.go = go;
        this.isPiece = isPiece;
        item = new UIBagItem(GameObjectUtil.FindChild(go, "PART_Item"));
        numLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Num");
    }

    /// <summary>
    /// data 为空时显示空格子
    /// </summary>
    public void UpdateData(ItemData data)
    {
        go.SetActive(true);
        if (data == null)
        {
            item.UpdateItem();
            numLabel.text = string.Empty;
            return;
        }
        item.UpdateItem(data.item, 0);
        UISprite frame = item.go.GetComponent<UISprite>();
        if (frame != null)
        {
            frame.spriteName = UIBagUtil.GetBorderName(isPiece);
        }
        numLabel.text = TextUtil.GetProgressText(PureSingleton<UIBagDataMgr>.instance.GetItemNum(data.item), data.num);
    }

    public void Dispose()
    {
        item.Dispose();
    }
}
