using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能配置。表现效果在 SkillEffectCfg（effectId）。
/// </summary>
public class SkillCfg : ICfg
{
    public int id;
    /// <summary>
    /// 名称（语言 key 或原文）
    /// </summary>
    public string _name;
    public string icon;
    /// <summary>
    /// 描述（语言 key 或原文）
    /// </summary>
    public string _description;
    /// <summary>
    /// 攻击范围：相对施法者的格子偏移
    /// </summary>
    public List<Vector2> attackRangeList = new List<Vector2>();
    public battle.ETargetType targetType;
    /// <summary>
    /// 是否需要玩家选择目标格子
    /// </summary>
    public bool isNeedSelectGrid;
    public ESkillUpgradeType upgradeType;
    /// <summary>
    /// 进阶后的技能 id
    /// </summary>
    public int evolve;
    /// <summary>
    /// 进阶消耗
    /// </summary>
    public ItemData evolveConsume;
    /// <summary>
    /// 技能效果 id（SkillEffectCfg）
    /// </summary>
    public string effectId;
    /// <summary>
    /// 战斗中的技能类型（普攻、主动、合体、必杀、气力）
    /// </summary>
    public battle.ESkillType skillType;
    /// <summary>
    /// 消耗：气力技能耗 mp，必杀耗怒气
    /// </summary>
    public int cost;
    /// <summary>
    /// 爆炸范围：相对落点的格子偏移（空为只打落点）
    /// </summary>
    public List<Vector2> explodeRangeList = new List<Vector2>();

    public string name
    {
        get
        {
            return Language.text(_name);
        }
    }

    public string description
    {
        get
        {
            return Language.text(_description);
        }
    }

    public SkillEffectCfg cfgEffect
    {
        get
        {
            return SkillEffectCfgHelper.instance.GetCfg(effectId);
        }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
