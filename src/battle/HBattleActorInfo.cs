/*
 * Wraps the server's BattleCardVo for one card together with its config and its skills sorted by
 * type. Most properties read or write vo directly, so setting hp, cell or moveEnd changes the vo
 * itself. Whether a skill can still be used this turn depends on roundOver, on the numeric action
 * values stored in vo.usedSkills, and on the card's mp or rage against the skill cost.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗中一张卡牌的数据：服务器给的状态（BattleCardVo）、配置（卡牌表或怪物表）、技能和本回合的行动状态
    /// </summary>
    public class HBattleActorInfo
    {
        public BattleCardVo vo;
        public CardBaseCfg cfg;
        public HSkillInfo attackSkill, activeSkill, superSkill, mergeSkill, activeSpiritSkill1, activeSpiritSkill2;
        public EActorAction curAction;
        public bool idleEnd { get; set; }
        /// <summary>
        /// 本回合已结束（已发 CardRoundOver 或推送说回合结束）
        /// </summary>
        public bool roundOver;
        public bool isCanMerge { get; set; }

        public HBattleActorInfo(BattleCardVo vo)
        {
            this.vo = vo;
            cfg = vo.CardCfg();
            // Each configured skill goes into the slot for its skill type. A later skill of the
            // same type replaces an earlier one, and unlisted types are dropped.
            foreach (int id in cfg.skillList)
            {
                HSkillInfo skill = new HSkillInfo(id, vo.level);
                switch (skill.cfgSkill.skillType)
                {
                    case ESkillType.Attack: attackSkill = skill; break;
                    case ESkillType.Active: activeSkill = skill; break;
                    case ESkillType.Merge: mergeSkill = skill; break;
                    case ESkillType.Super: superSkill = skill; break;
                    case ESkillType.ActiveSpirit1: activeSpiritSkill1 = skill; break;
                    case ESkillType.ActiveSpirit2: activeSpiritSkill2 = skill; break;
                }
            }
        }

        public int groupId { get { return vo.groupId; } }
        public long cardId { get { return vo.cardId; } }
        public int hp { get { return vo.hp; } set { vo.hp = value; } }
        /// <summary>
        /// E.g. 30 of 120 gives 0.25; a maxHp of 0 yields 0 instead of dividing by zero.
        /// </summary>
        public float hpRatio { get { return vo.maxHp == 0 ? 0 : (float)vo.hp / vo.maxHp; } }
        /// <summary>
        /// The side is decided by comparing group ids with our group in mapInfo, so mapInfo must be
        /// set before this is read.
        /// </summary>
        public bool isEnemy { get { return vo.groupId != PureSingleton<HBattleDataMgr>.instance.mapInfo.GetOurGroupId(); } }
        public bool isOur { get { return !isEnemy; } }
        public bool isLargeBoss { get { return vo.isBoss; } }
        public NodeType camp { get { return isEnemy ? NodeType.Enemy : NodeType.Friend; } }
        public int movement { get { return cfg.movement; } }
        /// <summary>
        /// 所在格子的海拔（地图没有高度数据，都为 0）
        /// </summary>
        public float altitude { get { return 0; } }

        public Vector2 cell
        {
            get { return new Vector2(vo.x, vo.y); }
            // Coordinates are truncated to int when stored.
            set { vo.x = (int)value.x; vo.y = (int)value.y; }
        }

        /// <summary>
        /// 战斗力：最大生命加四项攻防乘等级
        /// </summary>
        public int Fighting()
        {
            // E.g. maxHp 1000, the four attack and defence values summing to 100, and level 5 give
            // 1000 + 500 = 1500.
            return vo.maxHp + (cfg.patk + cfg.matk + cfg.pdef + cfg.mdef) * vo.level;
        }

        /// <summary>
        /// 大 boss 占的 3x3 格子
        /// </summary>
        public List<Vector2> GetGridRound9()
        {
            // Cells are listed column by column around the centre; cell (4,4) gives x 3..5 by y
            // 3..5, centre included.
            List<Vector2> list = new List<Vector2>();
            for (int x = -1; x <= 1; x++)
            {
                for (int y = -1; y <= 1; y++)
                {
                    list.Add(cell + new Vector2(x, y));
                }
            }
            return list;
        }

        public bool moveEnd { get { return vo.isMoved; } set { vo.isMoved = value; } }
        public bool attackSkillEnd { get { return IsSkillEnd(EActorAction.Attack); } }
        public bool activeSkillEnd { get { return IsSkillEnd(EActorAction.Active); } }
        public bool superSkillEnd { get { return IsSkillEnd(EActorAction.Super); } }
        public bool activeSpiritSkill1End { get { return IsSkillEnd(EActorAction.ActiveSpirit1); } }
        public bool activeSpiritSkill2End { get { return IsSkillEnd(EActorAction.ActiveSpirit2); } }

        /// <summary>
        /// 本回合不能再用这个技能：回合已结束，或技能不可用
        /// </summary>
        public bool IsSkillEnd(EActorAction action)
        {
            // roundOver blocks every action at once, even ones the card could still afford.
            return roundOver || !CanUse(action);
        }

        /// <summary>
        /// 技能可用：有这个技能、本大回合没用过（usedSkills 记技能类型）、付得起消耗（气力技能耗 mp，必杀耗怒气）
        /// </summary>
        private bool CanUse(EActorAction action)
        {
            HSkillInfo skill = GetSkill(action);
            // usedSkills holds numbers, so the action's numeric value must match what the push
            // records as attackSkillType.
            return !HSkillUtil.Empty(skill) && !vo.usedSkills.Contains((int)action)
                && (action == EActorAction.Super ? vo.rage : vo.mp) >= skill.cfgSkill.cost;
        }

        public HSkillInfo GetSkill(EActorAction action)
        {
            switch (action)
            {
                case EActorAction.Attack: return attackSkill;
                case EActorAction.Active: return activeSkill;
                case EActorAction.Merge: return mergeSkill;
                case EActorAction.Super: return superSkill;
                case EActorAction.ActiveSpirit1: return activeSpiritSkill1;
                case EActorAction.ActiveSpirit2: return activeSpiritSkill2;
            }
            // None and any other action have no skill.
            return null;
        }

        /// <summary>
        /// 随机取这张卡的一套 AI（CardAICfg.cardId 为卡牌或怪物的配置 id），没有为 null
        /// </summary>
        public CardAICfg RandomAi()
        {
            List<CardAICfg> list = CardAICfgHelper.instance.GetAllCfg().FindAll(a => a.cardId == vo.baseCardId);
            // Random.Range with int arguments excludes the upper bound, so every matching entry
            // has an equal chance.
            return list.Count == 0 ? null : list[Random.Range(0, list.Count)];
        }

        public string BaseName()
        {
            CardCfg card = cfg as CardCfg;
            // Configs that are not CardCfg fall back to their numeric id as text.
            return card == null ? cfg.id.ToString() : card.baseId;
        }

        public string Fetters1()
        {
            return cfg.fetters1;
        }

        public string Fetters2()
        {
            return cfg.fetters2;
        }

        /// <summary>
        /// 能作为合体伙伴：活着且合体技可用
        /// </summary>
        public bool meetMerge
        {
            // Unlike IsSkillEnd, this also requires hp above zero and ignores roundOver.
            get { return vo.hp > 0 && CanUse(EActorAction.Merge); }
        }
    }
}
