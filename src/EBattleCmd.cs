/*
 * Command numbers for the battle module. Values 1 to 8 equal the ENetProcess constants. The push
 * codes from 10001 up cover battle setup, moves, attacks and turn flow. Each mode (arena, friend
 * duel, normal, boss) has its own end-of-battle push, so each mode receives its own end message.
 */
namespace MilitaryCmdProto.Battle
{
    /// <summary>
    /// 战斗模块（ENetModule.Battle）的命令号：请求与回复同号（与 ENetProcess 一致），10000 以上是服务器推送
    /// </summary>
    public enum EBattleCmd
    {
        ENTER_BATTLE_SECNE = 1,         //请求进入战斗场景
        STARTBATTLE = 2,                //开始战斗
        CARD_MOVE = 3,                  //卡牌移动
        USE_SKILL = 4,                  //使用技能
        CARD_ROUND_OVER = 5,            //卡牌回合结束
        SEND_EXPRESSION = 6,            //发送嘲讽表情
        SURRENDER = 7,                  //投降
        REPLAY_BATTLE = 8,              //查看战报
        PUSH_INIT_BATTLE = 10001,       //初始化战场
        PUSH_CARD_MOVE = 10002,         //卡牌移动
        PUSH_ATTACK = 10003,            //技能攻击
        PUSH_ROUND_INFO = 10004,        //卡牌回合出手
        PUSH_BIG_ROUND_START = 10005,   //大回合同步数据
        PUSH_BATTLE_END = 10006,        //战斗结束（竞技场）
        PUSH_BATTLE_END_FRIENDPK = 10007, //战斗结束（好友切磋）
        PUSH_IS_ATUO = 10008,           //敌方AI托管
        PUSH_TAUNT = 10009,             //嘲讽
        PUSH_BATTLE_END_NORMAL = 10010, //战斗结束（普通）
        PUSH_BATTLE_END_BOSS = 10011,   //战斗结束（Boss）
        PUSH_CHANGE_WAVE = 10012,       //切换波
    }
}
