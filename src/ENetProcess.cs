/// <summary>
/// 战斗模块的请求命令号，与回复的 EBattleCmd 同号
/// </summary>
public static class ENetProcess
{
    /// <summary>
    /// Plain int constants, usable where a raw command number is expected without a cast. Each must
    /// keep the same value as its EBattleCmd counterpart.
    /// </summary>
    public const int Enter = 1;             //EBattleCmd.ENTER_BATTLE_SECNE
    public const int Start = 2;             //EBattleCmd.STARTBATTLE
    public const int Move = 3;              //EBattleCmd.CARD_MOVE
    public const int Usekill = 4;           //EBattleCmd.USE_SKILL
    public const int CardRe = 5;            //EBattleCmd.CARD_ROUND_OVER
    public const int SendExpression = 6;    //EBattleCmd.SEND_EXPRESSION
    public const int Surrender = 7;         //EBattleCmd.SURRENDER
    public const int ReplayBattle = 8;      //EBattleCmd.REPLAY_BATTLE
}
