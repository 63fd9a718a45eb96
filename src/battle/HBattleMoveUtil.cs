/*
 * Works out where the acting card can go. GetMoveNode floods outward over its camp's grid from
 * HBattleNodeUtil, and GetStarStateToList asks HAStar for a path and cuts it to the card's
 * movement.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 移动范围和路径
    /// </summary>
    public static class HBattleMoveUtil
    {
        /// <summary>
        /// actor 在移动力内能停下的格子（含原地）：每格耗 1，友方可穿过不可停，敌方和障碍不可过
        /// </summary>
        public static List<Vector2> GetMoveNode(HBattleActorInfo actor)
        {
            HBattleNodeUtil nodeUtil = PureSingleton<HBattleNodeUtil>.instance;
            Dictionary<int, Dictionary<int, HAStarState>> grid = nodeUtil.GetActorNodes(actor.camp, false);
            List<Vector2> result = new List<Vector2> { actor.cell };
            // seen keeps a cell from entering the search twice, and ring is the frontier reached
            // after the current number of steps.
            List<Vector2> seen = new List<Vector2> { actor.cell };
            List<Vector2> ring = new List<Vector2> { actor.cell };
            // With movement 2 on open ground, the first pass adds the 4 neighbours and the second
            // adds the 8 cells two steps away, which gives 13 cells counting the start.
            for (int step = 0; step < actor.movement; step++)
            {
                List<Vector2> next = new List<Vector2>();
                foreach (Vector2 cell in ring)
                {
                    foreach (Vector2 dir in new[] { Vector2.right, Vector2.left, Vector2.up, Vector2.down })
                    {
                        Vector2 c = cell + dir;
                        EAStarState type = nodeUtil.GetNodeState(c, grid).type;
                        // A friend's cell goes into next, so the search passes through it, but it
                        // does not go into result, so a card never stops on an ally. Barriers,
                        // enemies and off-map cells end that branch, because GetNodeState reports
                        // off-map cells as barriers.
                        if (seen.Contains(c) || (type != EAStarState.EAStarState_Empty && type != EAStarState.EAStarState_Friend))
                        {
                            continue;
                        }
                        seen.Add(c);
                        next.Add(c);
                        if (type == EAStarState.EAStarState_Empty)
                        {
                            result.Add(c);
                        }
                    }
                }
                ring = next;
            }
            return result;
        }

        /// <summary>
        /// 离 target 最近（横竖格数）的格子；列表为空时为 target
        /// </summary>
        public static Vector2 GetClosestToTheTarget(List<Vector2> cells, Vector2 target)
        {
            Vector2 best = target;
            float min = float.MaxValue;
            foreach (Vector2 cell in cells)
            {
                // Ties keep the earlier cell, because only a strictly smaller value replaces best.
                float d = (cell - target).AbsSum();
                if (d < min)
                {
                    min = d;
                    best = cell;
                }
            }
            return best;
        }

        /// <summary>
        /// 当前出手卡牌走到 cell 的路径（第一个点是起点），按移动力截断
        /// </summary>
        public static List<Point2> GetStarStateToList(Vector2 cell)
        {
            HBattleActorInfo actor = PureSingleton<HBattleDataMgr>.instance.curActorInfo;
            return GetCanMoveTarget(HAStar.SeekRoad(actor, cell, actor.camp, false), actor.movement);
        }

        /// <summary>
        /// 路径按移动力截断（起点不耗移动力）
        /// </summary>
        public static List<Point2> GetCanMoveTarget(List<Point2> path, int movement)
        {
            // The start point costs nothing, so movement 3 keeps up to 4 points; a shorter path is
            // returned whole.
            return path.GetRange(0, Mathf.Min(path.Count, movement + 1));
        }
    }
}
