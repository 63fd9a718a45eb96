/// <summary>
/// AI 指令（CardAICfg.ai 里的每一项）
/// </summary>
public enum EAIType
{
    /// <summary>
    /// Both the names and the numbers here can appear in CardAICfg.ai, so renaming a member or
    /// changing a number alters how existing config is read.
    /// </summary>
    Idle = 0,                   //无动作，结束AI
    Move = 1,                   //按优先级移动
    UseActiveSpiritSkill1 = 2,  //使用气力技能1
    UseActiveSpiritSkill2 = 3,  //使用气力技能2
    UseAttackSkill = 4,         //使用技能攻击
    UseActiveSkill = 5,         //使用筋斗技能
    UseSuperSkill = 6,          //使用必杀
    FindMaxFighting = 7,        //战斗力最高的机体
    FindMinFighting = 8,        //战斗力最低的机体
    FindEnemyMinHp = 9,         //敌方HP损失最多的一方
    FindOurHp60 = 10,           //我方HP小于60%
}
