/// <summary>
/// 卡牌类型：本体卡 / 转职（进化）后的卡。CardPcsCfg、CardUpstarCfg 的 key 用它的数值。
/// </summary>
public enum ECardType
{
    Common = 0,     //本体
    Evolution = 1,  //转职
}
