/*
 * Item subtypes. Because the camp values are consecutive, a camp item can be found with a range
 * check such as childType >= Card_Camp_1 && childType <= Card_Camp_5.
 */
namespace Message
{
    /// <summary>
    /// 道具子类型（ItemCfg.childType）。Card_Camp_1 到 Card_Camp_5 必须连续（按范围取阵营道具）。
    /// </summary>
    public enum EChildItemType
    {
        None = 0,
        Card_Camp_1 = 1,    //阵营1
        Card_Camp_2 = 2,    //阵营2
        Card_Camp_3 = 3,    //阵营3
        Card_Camp_4 = 4,    //阵营4
        Card_Camp_5 = 5,    //阵营5
        BeSell = 6,         //只能出售
    }
}
