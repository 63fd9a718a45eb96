/*
 * Finds the scene's BattleMap root by name on every read and creates an empty one when none
 * exists, so cell effects always get a parent.
 */
using UnityEngine;

namespace battle
{
    public static class HBattleMapUtil
    {
        /// <summary>
        /// 战斗场景里的地图根节点 "BattleMap"（场景里没有时建一个）
        /// </summary>
        public static Transform GetBattleMapTf
        {
            get
            {
                GameObject map = GameObject.Find("BattleMap");
                return (map != null ? map : new GameObject("BattleMap")).transform;
            }
        }
    }
}
