/*
 * Works out partners and targets for a merge skill. CheckMergeSkill tries the actor's first fetter
 * string and, if that yields no partners or no targets, the second. Each try splits the
 * comma-separated names and looks for a matching partner in the eight cells around the actor. It
 * then keeps only the main skill's targets that every partner's merge skill can also reach.
 * Results live in the singleton's _mergeList under ATTACK and TARGET and are read back through
 * GetAttackList, GetTargetList and GetAttackRange. Each check overwrites them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace battle
{

    public class HSkillMergeMgr : PureSingleton<HSkillMergeMgr>
    {
        public const string ATTACK = "attack";
        public const string TARGET = "target";

        /// <summary>
        /// The eight neighbouring cell offsets, walked around the ring. GetCanMerge tests them in
        /// this order and takes the first match.
        /// </summary>
        private Vector2[] assist = new Vector2[] { new Vector2(-1, 1), new Vector2(0, 1), new Vector2(1, 1),
            new Vector2(1, 0), new Vector2(1, -1), new Vector2(0, -1), new Vector2(-1, -1), new Vector2(-1, 0) };
        //合体攻击列表<合体攻击伙伴列表,合体攻击目标列表>
        private Dictionary<string, List<HBattleActor>> _mergeList = new Dictionary<string, List<HBattleActor>>();

        private Dictionary<string, List<HBattleActor>> GetMergeList()
        {
            // Adds any missing key before returning, so the ATTACK and TARGET indexers that follow
            // never hit a missing key.
            if (!_mergeList.ContainsKey(ATTACK))
            {
                _mergeList.Add(ATTACK, new List<HBattleActor>());
            }
            if (!_mergeList.ContainsKey(TARGET))
            {
                _mergeList.Add(TARGET, new List<HBattleActor>());
            }
            return _mergeList;
        }
        public List<HBattleActor> GetAttackList()
        {
            return GetMergeList()[ATTACK];
        }

        public List<HBattleActor> GetTargetList()
        {
            return GetMergeList()[TARGET];
        }



        public List<Vector2> GetAttackRange(HBattleActorInfo mainActorInfo)
        {
            List<Vector2> partnerRange;
            List<HBattleActor> attackList = GetAttackList();
            // Intersects the main actor's merge range with each partner's range and appends the
            // matches per partner, so a shared cell can repeat. Example: main covers A and B,
            // partner one covers B and C, partner two covers B; the result is [B, B].
            List<Vector2> rangeList = HSkillUtil.GetSkillRangeList(mainActorInfo, mainActorInfo.mergeSkill);
            List<Vector2> result = new List<Vector2>();
            attackList.ForEach(attack =>
            {
                partnerRange = HSkillUtil.GetSkillRangeList(attack.actorInfo, attack.actorInfo.mergeSkill);
                partnerRange.ForEach(cell =>
                {
                    if (rangeList.Contains(cell))
                    {
                        result.Add(cell);
                    }
                });
            });
            return result;
        }
        #region 技能播放前判断合体技能
        /**
         * 判断合体技能是否可以释放
         */
        public void CheckMergeSkill(HBattleActorInfo mActorInfo)
        {

            // With no merge skill, auto AI on, or an enemy actor, the actor is marked unable to
            // merge and _mergeList is left as it was.
            if (mActorInfo.mergeSkill == null || PureSingleton<HBattleDataMgr>.instance.autoAI || mActorInfo.isEnemy)
            {
                mActorInfo.isCanMerge = false;
                return;
            }
            OutLog.BattleTimeLog("----Start----开始检测合体伙伴", Time.time);
            bool isFind = false;
            // GetMergeList returns _mergeList itself, so the second attempt clears the first
            // attempt's lists. Success needs at least one partner and at least one target.
            var candidate = GetMergeList(mActorInfo, mActorInfo.Fetters1());
            if (candidate[ATTACK].Count == 0 || candidate[TARGET].Count == 0)
            {
                candidate = GetMergeList(mActorInfo, mActorInfo.Fetters2());
                if (candidate[ATTACK].Count == 0 || candidate[TARGET].Count == 0)
                {
                    // Removes both keys; later reads get fresh empty lists through GetMergeList().
                    _mergeList.Clear();
                    isFind = false;
                }
                else
                {
                    _mergeList = candidate;
                    isFind = true;
                }

            }
            else
            {
                _mergeList = candidate;
                isFind = true;
            }
            mActorInfo.isCanMerge = isFind;
            OutLog.BattleTimeLog("-----End-----结束检测合体伙伴", Time.time);

        }
        Dictionary<string, List<HBattleActor>> GetMergeList(HBattleActorInfo mActorInfo, string mFetters)
        {
            // A null or empty fetter string yields no names. ATTACK then stays empty and no
            // targets are computed.
            String[] need = GetFetterNames(mFetters);
            var result = GetMergeList();
            result[ATTACK].Clear();
            result[TARGET].Clear();
            foreach (string name in need)
            {
                HBattleActor partner = GetCanMerge(mActorInfo, name);
                // Every named partner is required: one missing name empties ATTACK and returns
                // straight away.
                if (partner == null)
                {
                    result[ATTACK].Clear();
                    return result;
                }
                result[ATTACK].Add(partner);
            }
            if (result[ATTACK].Count > 0)
            {
                // Replaces the TARGET list object rather than filling the cleared one.
                result[TARGET] = GetMergeTargetList(mActorInfo, result[ATTACK]);
            }
            return result;
        }

        /**
         * 获取合体的目标
         * 
         */
        private List<HBattleActor> GetMergeTargetList(HBattleActorInfo mActorInfo, List<HBattleActor> mAttackActors)
        {
            List<Vector2> rangeList = (mActorInfo.mergeSkill == null) ? new List<Vector2>() : HSkillUtil.GetSkillRangeList(mActorInfo, mActorInfo.mergeSkill);
            List<HBattleActor> targetActors = HBattleAttackTargetUtil.GetAttackTarget(rangeList, mActorInfo.mergeSkill.cfgSkill.targetType);
            mAttackActors.ForEach(attackActor =>
            {
                JudeValidActor(attackActor, targetActors);
            });
            return targetActors;
        }
        /**
         * 判断合法的大招目标（不在攻击范围内的移除）
         * 
         */
        void JudeValidActor(HBattleActor mAttackActor, List<HBattleActor> targetActors)
        {
            // Run once per partner, so the surviving targets are those inside every partner's
            // merge skill reach.
            targetActors.RemoveAll(targetActor => !IsAttackRange(mAttackActor, targetActor));
        }
        /**
         * 选中的大招目标在攻击合体技能范围内
         */
        bool IsAttackRange(HBattleActor mAttackActor, HBattleActor mTargetActor)
        {
            // The partner's range and target list are rebuilt for each target tested.
            List<Vector2> rangeList = HSkillUtil.GetSkillRangeList(mAttackActor.actorInfo, mAttackActor.actorInfo.mergeSkill);
            List<HBattleActor> targetActors = HBattleAttackTargetUtil.GetAttackTarget(rangeList, mAttackActor.actorInfo.mergeSkill.cfgSkill.targetType);
            return targetActors.Contains(mTargetActor);
        }
        /**
         * 返回合体角色
         */
        HBattleActor GetCanMerge(HBattleActorInfo mActor, string mBaseName)
        {

            foreach (Vector2 offset in assist)
            {
                HBattleActor mergeActor = PureSingleton<HBattleActorMgr>.instance.GetPositionTarget(mActor.cell + offset);
                // A partner must stand on an adjacent cell, match the base name, have meetMerge
                // set and belong to the same group as the main actor.
                if (mergeActor != null && mergeActor.actorInfo.BaseName() == mBaseName && mergeActor.actorInfo.meetMerge && mActor.groupId == mergeActor.actorInfo.groupId)
                {
                    return mergeActor;
                }
            }
            return null;
        }
        string[] GetFetterNames(string mFetters)
        {
            // Splits on commas without trimming, so "a,b" gives the names "a" and "b".
            return string.IsNullOrEmpty(mFetters) ? new string[0] : mFetters.Split(',');
        }

        #endregion
    }
}
