/*
 * Finds a four-direction grid path for one actor with A*. It gets the cell-state grid for the
 * actor's camp from HBattleNodeUtil and writes g, h and parent directly onto that grid's
 * HAStarState objects. It then rebuilds the path by following parent links from the goal back to
 * the start.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// A* 寻路（上下左右走，每格代价 1）
    /// </summary>
    public static class HAStar
    {
        private static readonly Vector2[] around = { new Vector2(1, 0), new Vector2(-1, 0), new Vector2(0, 1), new Vector2(0, -1) };

        /// <summary>
        /// 从 actor 的格子到 target 的路径，第一个点是起点；找不到为空列表。障碍和敌方不可过，
        /// 友方可穿过（strict 为 true 时友方也不可过），终点必须是空格
        /// </summary>
        public static List<Point2> SeekRoad(HBattleActorInfo actor, Vector2 target, NodeType camp, bool strict)
        {
            HBattleNodeUtil nodeUtil = PureSingleton<HBattleNodeUtil>.instance;
            Dictionary<int, Dictionary<int, HAStarState>> grid = nodeUtil.GetActorNodes(camp, strict);
            List<Point2> path = new List<Point2>();
            HAStarState start = nodeUtil.GetNodeState(actor.cell, grid);
            HAStarState end = nodeUtil.GetNodeState(target, grid);
            // An occupied goal fails at once unless it is the actor's own cell. Identity
            // comparison here and in the closed set works only if GetNodeState returns the same
            // HAStarState object for the same cell.
            if (end.type != EAStarState.EAStarState_Empty && end != start)
            {
                return path;
            }
            List<HAStarState> open = new List<HAStarState> { start };
            HashSet<HAStarState> closed = new HashSet<HAStarState>();
            start.parent = null;
            start.g = 0;
            while (open.Count > 0)
            {
                HAStarState cur = open[0];
                // Picks the open node with the smallest g + h; on a tie the earlier entry stays.
                open.ForEach(n => cur = n.g + n.h < cur.g + cur.h ? n : cur);
                if (cur == end)
                {
                    for (HAStarState n = end; n != null; n = n.parent)
                    {
                        path.Insert(0, new Point2(n.x, n.y));
                    }
                    return path;
                }
                open.Remove(cur);
                closed.Add(cur);
                foreach (Vector2 dir in around)
                {
                    HAStarState next = nodeUtil.GetNodeState(new Vector2(cur.x, cur.y) + dir, grid);
                    bool pass = next.type == EAStarState.EAStarState_Empty || next.type == EAStarState.EAStarState_Friend;
                    // A node already in the open list is updated only when this route is strictly
                    // shorter.
                    if (!pass || closed.Contains(next) || (open.Contains(next) && next.g <= cur.g + 1))
                    {
                        continue;
                    }
                    next.g = cur.g + 1;
                    // Manhattan distance to the target, e.g. node (3,2) with target (5,4) gives h
                    // = 4.
                    next.h = (int)(Mathf.Abs(next.x - target.x) + Mathf.Abs(next.y - target.y));
                    next.parent = cur;
                    if (!open.Contains(next))
                    {
                        open.Add(next);
                    }
                }
            }
            return path;
        }
    }
}
