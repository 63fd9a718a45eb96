/*
 * Wraps a PART_Item object in a UIBagItem scaled by nture.scale, then fills it from a RewardMoney,
 * using the money type as the item id and forcing the count to show.
 */
using UnityEngine;

/// <summary>
/// 货币格子：用道具格子（PART_Item）显示一项货币奖励，总是显示数量
/// </summary>
public class UIMoneyItem
{
    public GameObject go { private set; get; }

    UIBagItem bagItem;

    public UIMoneyItem(GameObject mGo, MoneyItemNture nture)
    {
        this.go = mGo;
        go.transform.localScale = Vector3.one * nture.scale;
        bagItem = new UIBagItem(go);
    }

    public void UpdateItem(RewardMoney rewardMoney)
    {
        UIBagItemData data = new UIBagItemData((int)rewardMoney.type, rewardMoney.num);
        data.alwayHaveNum = true;
        bagItem.UpdateItem(data);
    }
}
