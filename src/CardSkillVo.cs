/// <summary>
/// 卡牌的一个技能：技能类型、技能 id、等级
/// </summary>
public class CardSkillVo
{
    public battle.ESkillType skillType;
    public int skillId;
    public int level;
}
