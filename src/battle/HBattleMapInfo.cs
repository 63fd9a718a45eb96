/*
 * Holds one battle's map size, barrier cells and round state. It is built from the server's init
 * push and updated in place by start replies and round pushes, and other classes reach it through
 * HBattleDataMgr.mapInfo.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 当前战斗的地图和回合状态
    /// </summary>
    public class HBattleMapInfo
    {
        public BattleInitPushSVo initVo;
        public int width;
        public int height;
        public List<Vector2> barriers = new List<Vector2>();
        public int currWave;
        public int currRound;
        public long roundEndTime;
        public int offensiveGroupId;
        public long offensiveCardId;

        /// <summary>
        /// 不在战斗中时的空地图
        /// </summary>
        public HBattleMapInfo()
        {
            // The empty map still gets a non-null ourarmy, so GetOurGroupId does not dereference
            // null outside a battle.
            initVo = new BattleInitPushSVo { ourarmy = new BattleGroupSVo() };
        }

        public HBattleMapInfo(BattleInitPushSVo vo)
        {
            initVo = vo;
            MapCfg cfg = vo.mapCfg;
            // Without a mapCfg, width and height stay 0 and barriers stays empty. CheckRange then
            // rejects every cell, and GetActorNodes builds an empty grid.
            if (cfg != null)
            {
                width = cfg.width;
                height = cfg.height;
                barriers = StringUtil.StringToVector2(cfg.barriers);
            }
            currWave = vo.currWave;
            currRound = vo.currRound;
            roundEndTime = vo.roundEndTime;
            offensiveGroupId = vo.offensiveGroupId;
            offensiveCardId = vo.offensiveCardId;
        }

        /// <summary>
        /// 玩家自己的部队
        /// </summary>
        public int GetOurGroupId()
        {
            return initVo.ourarmy.groupId;
        }

        public void RequestStartBattle(StartBattleSVo svo)
        {
            offensiveGroupId = svo.offensiveGroupId;
            offensiveCardId = svo.offensiveCardId;
            currRound = svo.currRound;
            roundEndTime = svo.roundEndTime;
        }

        /// <summary>
        /// 一方在某一波的卡牌（波数超出时用它的最后一波）
        /// </summary>
        public static List<BattleCardVo> WaveCards(BattleGroupSVo group, int wave)
        {
            // The wave index is clamped to the last entry: with 3 waves, wave 5 gives index min(5,
            // 2) = 2. An empty cardSVos gives index -1, and the list indexer throws.
            return group.cardSVos[Mathf.Min(wave, group.cardSVos.Count - 1)].cardSVos;
        }
    }
}
