/*
 * Turns a skill's config offsets into map cells: the attack range from the caster, the reverse set
 * of cells that can reach a target, and the explode area. The explode area is stored in
 * HBattleQuadMgr for target lookup.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 技能范围：SkillCfg.attackRangeList 是相对施法者的格子偏移，explodeRangeList 是相对落点的偏移。都限制在地图内
    /// </summary>
    public static class HSkillUtil
    {
        public static bool Empty(HSkillInfo skill)
        {
            return skill == null || skill.cfgSkill == null;
        }

        /// <summary>
        /// 从 actor 的格子出发，技能打得到的格子（每次新建列表）
        /// </summary>
        public static List<Vector2> GetSkillRangeList(HBattleActorInfo actor, HSkillInfo skill)
        {
            return Offset(actor.cell, skill, 1);
        }

        /// <summary>
        /// 反过来：站在哪些格子上技能能打到 target
        /// </summary>
        public static List<Vector2> GetSkillRangeList(float altitude, HSkillInfo skill, Vector2 target)
        {
            // Negating each offset inverts the range: an offset of (2,0) means a caster standing
            // at target minus (2,0) reaches the target.
            return Offset(target, skill, -1);
        }

        private static List<Vector2> Offset(Vector2 from, HSkillInfo skill, int sign)
        {
            List<Vector2> list = new List<Vector2>();
            if (Empty(skill))
            {
                return list;
            }
            foreach (Vector2 offset in skill.cfgSkill.attackRangeList)
            {
                // Off-map cells and duplicates are dropped, and an empty or missing skill gives an
                // empty list.
                Vector2 cell = from + offset * sign;
                if (PureSingleton<HBattleNodeUtil>.instance.CheckRange(cell) && !list.Contains(cell))
                {
                    list.Add(cell);
                }
            }
            return list;
        }

        /// <summary>
        /// 记下并显示以 center 为落点的爆炸格子
        /// </summary>
        public static void ShowExplodeRange(HBattleActorInfo actor, HSkillInfo skill, Vector2 center)
        {
            ShowExplodeRange(actor, skill, new List<Vector2> { center });
        }

        public static void ShowExplodeRange(HBattleActorInfo actor, HSkillInfo skill, List<Vector2> centers)
        {
            List<Vector2> cells = new List<Vector2>();
            foreach (Vector2 center in centers)
            {
                // The centre itself is always included, even for an empty skill. Overlapping areas
                // from several centres can repeat a cell, since duplicates are not removed.
                cells.Add(center);
                if (!Empty(skill))
                {
                    skill.cfgSkill.explodeRangeList.ForEach(o => cells.Add(center + o));
                }
            }
            // Filtering after building keeps off-map cells out of explodeRangeList.
            cells = cells.FindAll(c => PureSingleton<HBattleNodeUtil>.instance.CheckRange(c));
            PureSingleton<HBattleQuadMgr>.instance.explodeRangeList = cells;
            MessageCenter.PostMessage(EMessage.Battle_ShowExplodeFlag_Vector2, cells);
        }

        /// <summary>
        /// 上次记下的爆炸格子里符合技能目标类型的卡牌
        /// </summary>
        public static List<HBattleActor> GetExplodeRangeActor(HSkillInfo skill)
        {
            // Reads whatever ShowExplodeRange stored last, which is empty after ClearAll, so it
            // must run after that call. skill must have a config, because cfgSkill is
            // dereferenced.
            return HBattleAttackTargetUtil.GetAttackTarget(PureSingleton<HBattleQuadMgr>.instance.explodeRangeList, skill.cfgSkill.targetType);
        }
    }
}
