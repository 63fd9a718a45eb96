using System.Collections.Generic;

namespace battle
{
    /// <summary>
    /// 战斗中双方的卡牌对象
    /// </summary>
    public class HBattleActorMgr : PureSingleton<HBattleActorMgr>
    {
        public List<HBattleActor> roleList = new List<HBattleActor>();
        public List<HBattleActor> enemyList = new List<HBattleActor>();

        /// <summary>
        /// 按部队和卡牌 id 找卡牌对象，找不到为 null
        /// </summary>
        public HBattleActor GetActor(int groupId, long cardId)
        {
            HBattleActor actor = roleList.Find(a => a.actorInfo.groupId == groupId && a.actorInfo.cardId == cardId);
            if (actor == null)
            {
                actor = enemyList.Find(a => a.actorInfo.groupId == groupId && a.actorInfo.cardId == cardId);
            }
            return actor;
        }
    }
}
