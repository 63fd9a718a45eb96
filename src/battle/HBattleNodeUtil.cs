/*
 * Builds the per-camp pathing grid that movement and A* search read. Cells run from 1 to width and
 * from 1 to height. Each cell starts as empty or barrier from the map and is then overwritten by
 * every actor on the board.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 地图格子：是否在地图内，和按地形、卡牌算出的寻路格子
    /// </summary>
    public class HBattleNodeUtil : PureSingleton<HBattleNodeUtil>
    {
        public bool CheckRange(Vector2 cell)
        {
            HBattleMapInfo map = PureSingleton<HBattleDataMgr>.instance.mapInfo;
            // Cells are 1-based: on a 6 by 4 map, (1,1) and (6,4) are inside, while (0,2) and
            // (7,1) are not.
            return cell.x >= 1 && cell.x <= map.width && cell.y >= 1 && cell.y <= map.height;
        }

        /// <summary>
        /// 当前出手卡牌看到的格子 [x][y]
        /// </summary>
        public Dictionary<int, Dictionary<int, HAStarState>> GetActorNodes()
        {
            return GetActorNodes(PureSingleton<HBattleDataMgr>.instance.curActorInfo.camp, false);
        }

        /// <summary>
        /// camp 一方看到的格子：障碍，同阵营为友方，其他卡牌为敌方；allBlock 时友方也当敌方（不可穿过）
        /// </summary>
        public Dictionary<int, Dictionary<int, HAStarState>> GetActorNodes(NodeType camp, bool allBlock)
        {
            HBattleMapInfo map = PureSingleton<HBattleDataMgr>.instance.mapInfo;
            // A new grid with new states is built on every call, so one caller's changes never
            // reach another caller's grid.
            Dictionary<int, Dictionary<int, HAStarState>> grid = new Dictionary<int, Dictionary<int, HAStarState>>();
            for (int x = 1; x <= map.width; x++)
            {
                grid[x] = new Dictionary<int, HAStarState>();
                for (int y = 1; y <= map.height; y++)
                {
                    grid[x][y] = new HAStarState(x, y, map.barriers.Contains(new Vector2(x, y)) ? EAStarState.EAStarState_Barrier : EAStarState.EAStarState_Empty);
                }
            }
            foreach (HBattleActor actor in PureSingleton<HBattleActorMgr>.instance.AllActors())
            {
                HBattleActorInfo info = actor.actorInfo;
                EAStarState type = info.camp == camp && !allBlock ? EAStarState.EAStarState_Friend : EAStarState.EAStarState_Enemy;
                // A large boss marks every cell GetGridRound9 returns. Cells outside the map are
                // skipped because the grid has no entries for them.
                foreach (Vector2 cell in info.isLargeBoss ? info.GetGridRound9() : new List<Vector2> { info.cell })
                {
                    if (CheckRange(cell))
                    {
                        // Actors are applied after terrain, so an actor standing on a barrier cell
                        // turns that cell into friend or enemy.
                        grid[(int)cell.x][(int)cell.y].type = type;
                    }
                }
            }
            return grid;
        }

        /// <summary>
        /// 格子的状态，地图外为障碍
        /// </summary>
        public HAStarState GetNodeState(Vector2 cell, Dictionary<int, Dictionary<int, HAStarState>> grid)
        {
            if (!CheckRange(cell))
            {
                // Off-map cells get a new barrier state that is not stored in the grid, so
                // searches treat the map edge as a wall.
                return new HAStarState((int)cell.x, (int)cell.y, EAStarState.EAStarState_Barrier);
            }
            return grid[(int)cell.x][(int)cell.y];
        }
    }
}
