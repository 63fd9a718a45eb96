/// <summary>
/// Holds one displayable reward or bag entry, filled by whichever constructor matches the source: a
/// bag entry, an item config, an id and count, or a card id. DropOutCfg and TreasureBoxCfg sources
/// become a card when cardId is nonzero, and an item id with a count otherwise.
/// </summary>
public class UIBagItemData
{
    public GoodsSVo goods;
    public ItemCfg ItemCfg;
    public bool isHaveTips;
    public bool alwayHaveNum;
    public int id;
    public int num;
    public int CardID;
    public int cardStar;

    public UIBagItemData() { }

    public UIBagItemData(GoodsSVo mGoodsSVo)
    {
        goods = mGoodsSVo;
    }

    public UIBagItemData(ItemCfg mItemCfg, bool isHaveTips = false, bool alwayHaveNum = false)
    {
        this.ItemCfg = mItemCfg;
        this.isHaveTips = isHaveTips;
        this.alwayHaveNum = alwayHaveNum;
    }

    public UIBagItemData(int id, int num)
    {
        this.id = id;
        this.num = num;
    }
    public UIBagItemData(ItemData data):this(data.item,data.num)
    {
    }

    public UIBagItemData(int cardID)
    {
        CardID = cardID;
        // A bare card id defaults to star 1.
        cardStar = 1;
    }

    public UIBagItemData(DropOutCfg outCfg)
    {
        // A nonzero cardId makes the entry a card and leaves id and num at 0.
        if (outCfg.cardId != 0)
        {
            CardID = outCfg.cardId;
            cardStar = outCfg.star;
        }
        else
        {
            id = outCfg.itemId;
            num = outCfg.number;
        }
    }
    public UIBagItemData(TreasureBoxCfg boxCfg)
    {
        if (boxCfg.cardId != 0)
        {
            CardID = boxCfg.cardId;
            cardStar = boxCfg.star;
        }
        else
        {
            id = boxCfg.itemId;
            num = boxCfg.number;
        }
    }
}
