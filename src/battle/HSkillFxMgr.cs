/*
 * Loads effect and weapon prefabs and attaches them under scene objects, logging each one. Every
 * overload returns without loading when its name is null or empty.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 技能特效：武器挂到骨骼上，特效加到节点下（名字为空时不做）
    /// </summary>
    public class HSkillFxMgr : PureSingleton<HSkillFxMgr>
    {
        /// <summary>
        /// 把武器模型挂到 parent 下名为 skeleton 的骨骼上（找不到骨骼时挂在 parent 上）
        /// </summary>
        public void PlayFx(string weapon, string skeleton, Transform parent)
        {
            if (string.IsNullOrEmpty(weapon))
                return;
            Transform bone = Util.FindSkeletonInChildren(parent, skeleton);
            OutLog.SkillPlayLog(Time.time.ToString("F2"), "[武器]", parent.name, weapon, skeleton);
            GameObjectUtil.AddChildKeepTransform(bone != null ? bone.gameObject : parent.gameObject, AssetMgr.LoadFx(weapon));
        }

        /// <summary>
        /// 在 parent 上播放特效，from/to 为施法者和目标所在格子
        /// </summary>
        public void PlayFx(string fx, Transform parent, Vector2 from, Vector2 to)
        {
            if (string.IsNullOrEmpty(fx))
                return;
            OutLog.SkillPlayLog(Time.time.ToString("F2"), "[特效]", parent.name, fx);
            GameObjectUtil.AddChildKeepTransform(parent.gameObject, AssetMgr.LoadFx(fx));
        }

        public void PlayFx(string fx, Transform parent)
        {
            PlayFx(fx, parent, Vector2.zero, Vector2.zero);
        }

        /// <summary>
        /// 在地图的格子上播放特效
        /// </summary>
        public void PlayFx(string fx, Vector2 cell)
        {
            if (string.IsNullOrEmpty(fx))
                return;
            OutLog.SkillPlayLog(Time.time.ToString("F2"), "[特效]", cell, fx);
            GameObject go = GameObjectUtil.AddChildKeepTransform(HBattleMapUtil.GetBattleMapTf.gameObject, AssetMgr.LoadFx(fx));
            // Cell (3,2) goes to local (2.5, 0, 1.5) under BattleMap, the centre of that 1-unit
            // cell. This is the same placement HSkillFlyFxMgr uses for its target.
            go.transform.localPosition = new Vector3(cell.x - 0.5f, 0, cell.y - 0.5f);
        }

        /// <summary>
        /// 去掉挂在骨骼上的武器模型（按 PlayFx 时的名字找）
        /// </summary>
        public void DestroyFx(string weapon, string skeleton)
        {
            if (string.IsNullOrEmpty(weapon))
                return;
            // Searches the whole scene for the name Unity gives a prefab instance. It removes one
            // active object of that name, whichever parent holds it, and finds nothing once the
            // object has been renamed.
            GameObject go = GameObject.Find(weapon + "(Clone)");
            OutLog.SkillPlayLog(Time.time.ToString("F2"), "[武器]", "去掉", weapon, go != null);
            if (go != null)
                Object.Destroy(go);
        }
    }
}
