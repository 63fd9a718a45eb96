/// <summary>
/// 怪物的角色类型（MonsterCfg.actorType）
/// </summary>
public enum EActorType
{
    Card = 0,       //卡牌
    Monster = 1,    //怪物
}
