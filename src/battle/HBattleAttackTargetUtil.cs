/*
 * Collects the actors on a set of grid cells that fit a target type, judged against the acting
 * actor in HBattleDataMgr.curActorInfo. GetAttackTarget walks the cells in order, GetPosActor
 * looks each one up through HBattleActorMgr and filters it with IsTarget, and an actor returned
 * for several cells is listed once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 按目标类型找格子上的卡牌，敌我相对当前出手的卡牌
    /// </summary>
    public static class HBattleAttackTargetUtil
    {
        public static List<HBattleActor> GetAttackTarget(List<Vector2> cells, ETargetType type)
        {
            List<HBattleActor> list = new List<HBattleActor>();
            foreach (Vector2 cell in cells)
            {
                HBattleActor actor = GetPosActor(cell, type);
                // The Contains check keeps first-seen order without repeats, scanning the list
                // once per cell.
                if (actor != null && !list.Contains(actor))
                {
                    list.Add(actor);
                }
            }
            return list;
        }

        public static HBattleActor GetPosActor(Vector2 cell, ETargetType type)
        {
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(cell);
            return actor != null && IsTarget(actor.actorInfo, type) ? actor : null;
        }

        private static bool IsTarget(HBattleActorInfo target, ETargetType type)
        {
            HBattleActorInfo cur = PureSingleton<HBattleDataMgr>.instance.curActorInfo;
            switch (type)
            {
                case ETargetType.EnemySingle:
                case ETargetType.EnemySeveral:
                case ETargetType.EnemyAll:
                    // Enemy types match when the side flag differs: if the current actor's isEnemy
                    // is false, only actors with isEnemy true pass.
                    return target.isEnemy != cur.isEnemy;
                case ETargetType.OurSingle:
                case ETargetType.OurSeveral:
                case ETargetType.OurAll:
                    return target.isEnemy == cur.isEnemy;
                case ETargetType.Self:
                    return target == cur;
            }
            // A type not listed above matches any actor on the cell.
            return true;
        }
    }
}
