/*
 * Carries the skill and two UI vectors from the pressed cell to the tips panel; the constructor
 * only stores them.
 */
using battle;
using UnityEngine;

/// <summary>
/// 技能提示框（EPanelID.SkillTips）的数据：技能、按住的格子在屏幕上的位置和偏移
/// </summary>
public class SkillTipsVo
{
    public HSkillInfo skillInfo;
    public Vector2 pos;
    public Vector2 offset;

    public SkillTipsVo(HSkillInfo skillInfo, Vector2 pos, Vector2 offset)
    {
        this.skillInfo = skillInfo;
        this.pos = pos;
        this.offset = offset;
    }
}
