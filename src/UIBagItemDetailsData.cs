/*
 * Carries what the item details panel needs: the chosen constructor sets one of itemCfg or
 * cardCfg, plus the press position and an offset that stays zero unless the three-argument
 * constructor is used.
 */
using UnityEngine;

/// <summary>
/// 道具详情（EPanelID.ItemDetails）的数据：道具或卡牌，以及长按的位置（UI 根坐标）和偏移
/// </summary>
public class UIBagItemDetailsData
{
    public ItemCfg itemCfg;
    public CardCfg cardCfg;
    public Vector3 pos;
    public Vector2 offset;

    public UIBagItemDetailsData(ItemCfg cfg, Vector3 pos)
    {
        itemCfg = cfg;
        this.pos = pos;
    }

    public UIBagItemDetailsData(CardCfg cfg, Vector3 pos)
    {
        cardCfg = cfg;
        this.pos = pos;
    }

    public UIBagItemDetailsData(CardCfg cfg, Vector3 pos, Vector2 offset)
    {
        cardCfg = cfg;
        this.pos = pos;
        this.offset = offset;
    }
}
