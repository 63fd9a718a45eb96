using UnityEngine;

namespace battle
{
    /// <summary>
    /// 创建战斗中的卡牌对象
    /// </summary>
    public static class HBattleActorUtil
    {
        /// <summary>
        /// 在地图下放一个卡牌对象（模型按配置的 model 加载）
        /// </summary>
        public static HBattleActor CreateActor(HBattleActorInfo info)
        {
            GameObject go = new GameObject("Actor_" + info.groupId + "_" + info.cardId);
            go.transform.SetParent(HBattleMapUtil.GetBattleMapTf, false);
            GameObjectUtil.AddChild2(go, AssetMgr.LoadCard(info.cfg.model));
            HBattleActor actor = go.AddComponent<HBattleActor>();
            actor.Init(info);
            return actor;
        }
    }
}
