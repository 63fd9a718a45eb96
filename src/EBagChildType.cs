/// <summary>
/// 道具所在的背包页（ItemCfg.bagType），等于 EUIGoodsType + 1
/// </summary>
public enum EBagChildType
{
    None = 0,
    Props = 1,      //材料
    Parts = 2,      //碎片
    Crystal = 3,    //结晶
}
