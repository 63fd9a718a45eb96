/*
 * Builds card scene objects under the battle map. CreateActor wraps the loaded model in a named
 * holder and initialises an HBattleActor on it. CreateTestSkillActor puts a TestSkillActor on the
 * model itself and copies only position and facing.
 */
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
            // Passing false keeps local values, which HBattleActor.Init then sets from the cell.
            go.transform.SetParent(HBattleMapUtil.GetBattleMapTf, false);
            GameObjectUtil.AddChildKeepTransform(go, AssetMgr.LoadCard(info.cfg.model));
            HBattleActor actor = go.AddComponent<HBattleActor>();
            actor.Init(info);
            return actor;
        }

        /// <summary>
        /// 技能效果预览：按卡牌名字找配置，把模型放到地图下（模型带 "shadow" 子节点和 Animator）
        /// </summary>
        public static TestSkillActor CreateTestSkillActor(TestSkillCardVo vo)
        {
            // The card is found by name, and no HBattleActorInfo is built for preview actors.
            CardCfg cfg = CardCfgHelper.instance.GetCfgByName(vo.cardName);
            GameObject go = GameObjectUtil.AddChildKeepTransform(HBattleMapUtil.GetBattleMapTf.gameObject, AssetMgr.LoadCard(cfg.model));
            TestSkillActor actor = go.AddComponent<TestSkillActor>();
            actor.x = vo.x;
            actor.y = vo.y;
            actor.d = vo.d;
            return actor;
        }
    }
}
