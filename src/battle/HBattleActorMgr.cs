/*
 * Owns every card object on the field, split by side. AddActor and RemoveActor keep the lists in
 * step with the scene and post add and remove messages. RemoveActor also records a delete entry,
 * while Clear drops everything without posting messages or recording deletions.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗中双方的卡牌对象：roleList 为玩家一方，enemyList 为对方
    /// </summary>
    public class HBattleActorMgr : PureSingleton<HBattleActorMgr>
    {
        public List<HBattleActor> roleList = new List<HBattleActor>();
        public List<HBattleActor> enemyList = new List<HBattleActor>();
        /// <summary>
        /// 本波死亡移除的卡牌（下一波开始时告诉服务器）
        /// </summary>
        public List<BattleDeleteVo> deleteList = new List<BattleDeleteVo>();

        /// <summary>
        /// 按部队和卡牌 id 找卡牌对象，找不到为 null
        /// </summary>
        public HBattleActor GetActor(int groupId, long cardId)
        {
            // Our side is searched first, so an id found on both sides resolves to ours.
            HBattleActor actor = roleList.Find(a => a.actorInfo.groupId == groupId && a.actorInfo.cardId == cardId);
            if (actor == null)
            {
                actor = enemyList.Find(a => a.actorInfo.groupId == groupId && a.actorInfo.cardId == cardId);
            }
            return actor;
        }

        /// <summary>
        /// 站在这个格子上的卡牌（大 boss 占的 9 格都算），没有为 null
        /// </summary>
        public HBattleActor GetPositionTarget(Vector2 cell)
        {
            foreach (HBattleActor actor in AllActors())
            {
                HBattleActorInfo info = actor.actorInfo;
                // If cells overlap, the first match in our-then-enemy order wins.
                if (info.isLargeBoss ? info.GetGridRound9().Contains(cell) : info.cell == cell)
                {
                    return actor;
                }
            }
            return null;
        }

        public HBattleActor GetPositionTarget(int x, int y)
        {
            return GetPositionTarget(new Vector2(x, y));
        }

        public List<HBattleActor> AllActors()
        {
            // A fresh list is built on each call, so callers may change roleList or enemyList
            // while iterating it.
            List<HBattleActor> all = new List<HBattleActor>(roleList);
            all.AddRange(enemyList);
            return all;
        }

        public HBattleActor AddActor(BattleCardVo vo)
        {
            HBattleActor actor = HBattleActorUtil.CreateActor(new HBattleActorInfo(vo));
            (actor.actorInfo.isEnemy ? enemyList : roleList).Add(actor);
            MessageCenter.PostMessage(EMessage.Battle_Add_Actor, actor.actorInfo);
            return actor;
        }

        public void RemoveActor(HBattleActor actor)
        {
            roleList.Remove(actor);
            enemyList.Remove(actor);
            deleteList.Add(new BattleDeleteVo { groupId = actor.actorInfo.groupId, battleId = actor.actorInfo.cardId });
            // Posted before Destroy so listeners still get the info; Unity delays the destroy to
            // the end of the frame anyway.
            MessageCenter.PostMessage(EMessage.Battle_Remove_Actor, actor.actorInfo);
            Object.Destroy(actor.gameObject);
        }

        public void Clear()
        {
            AllActors().ForEach(a => Object.Destroy(a.gameObject));
            roleList.Clear();
            enemyList.Clear();
            deleteList.Clear();
        }
    }
}
