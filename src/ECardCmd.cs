/// <summary>
/// 卡牌模块（ENetModule.Card）的命令号；10000 以上是服务器推送
/// </summary>
public enum ECardCmd
{
    /// <summary>
    /// Request codes run from 1 to 10 and pushes start at 10001, so any value above 10000 marks a
    /// push.
    /// </summary>
    GET_CARD_LIST = 1,          //获取卡牌列表
    CARD_ADVANCE = 2,           //卡牌进阶
    CARD_SUPER_EVOLUTION = 3,   //卡牌超进化
    CARD_UP_STAR = 4,           //卡牌升星
    SKILL_LEVEL_UP = 5,         //技能升级
    SKILL_ADVANCED = 6,         //技能进阶
    BUY_SKILL_POINT = 7,        //购买技能点
    CARD_DECOMPOSE = 8,         //卡牌分解
    EQUIP_CRYSTAL = 9,          //镶嵌结晶
    UNLOAD_CRYSTAL = 10,        //卸下结晶
    /// <summary>
    /// The three pushes report a card gained, lost or changed.
    /// </summary>
    PUSH_ADD_CARD = 10001,      //获得卡牌
    PUSH_REMOVE_CARD = 10002,   //失去卡牌
    PUSH_CHANGE_CARD = 10003,   //卡牌数据改变
}
