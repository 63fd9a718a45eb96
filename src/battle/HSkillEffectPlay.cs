/*
 * Schedules one attack's presentation as a chain of one-shot delays on the scaled battle timer,
 * with SkillEffectCfg seconds converted to ms. The hit step applies the attacker's result before
 * the defenders' results, and finish runs once, after the post-skill delay.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 一个攻击者的一次技能表现：前摇、出手动作、（飞行）、伤害生效、后摇，然后回调一次。
    /// 伤害生效时把每个 DamageVo 的结果写进卡牌数据，血量为 0 的卡牌移除
    /// </summary>
    public class HSkillEffectPlay
    {
        public void StartPlay(DamageVo attack, List<DamageVo> defends, Handler finish, bool isMergeTeam = false)
        {
            SkillCfg skill = attack.SkillCfg();
            SkillEffectCfg fx = skill.cfgEffect;
            HBattleActor attacker = attack.Actor();
            TimerScaleManager timer = HBattleMap.scaleTimeMgr;
            // Everything after the pre-skill delay runs inside this callback, and finish is
            // reached only through the hit step.
            timer.DoOnce(Ms(fx.preSkillInterval), () =>
            {
                if (attacker != null)
                {
                    attacker.actorAnimator.PlayAnimation(fx.startSelfAnim);
                }
                Handler hit = () =>
                {
                    Apply(attack);
                    foreach (DamageVo defend in defends)
                    {
                        HBattleActor target = defend.Actor();
                        // For merged-team attacks, defenders still get their numbers applied but
                        // play no hit or dodge animation.
                        if (target != null && !isMergeTeam)
                        {
                            if (defend.eva)
                            {
                                target.actorAnimator.EvaState(fx.evaInterval);
                            }
                            else
                            {
                                target.actorAnimator.HitState(fx.hitInterval);
                            }
                        }
                        Apply(defend);
                    }
                    timer.DoOnce(Ms(fx.postSkillInterval), finish, false);
                };
                // The flight aims at the first defender's cell. With no defenders, or no actor for
                // the first one, it aims at (0,0).
                Vector2 to = defends.Count > 0 && defends[0].Actor() != null ? defends[0].Actor().actorInfo.cell : Vector2.zero;
                if (fx.isFly && attacker != null)
                {
                    // The fly manager calls hit after flyTriggerTime plus travel time, in place of
                    // damageTriggerTime. Without an attacker, the non-flying timing is used.
                    new HSkillFlyFxMgr(attacker.transform, fx.flyFx, fx.flyTriggerTime, fx.flySpeed, to, hit);
                }
                else
                {
                    timer.DoOnce(Ms(fx.damageTriggerTime), hit, false);
                }
            }, false);
        }

        private static int Ms(double seconds)
        {
            // Truncates toward zero: 0.25 s gives 250 ms, and 0.0005 s gives 0.
            return (int)(seconds * 1000);
        }

        /// <summary>
        /// 写入一个伤害结果：dhp 为扣血（负数为加血），Absorbamage 为吸血，mp、怒气、上限和 buff 为新值
        /// </summary>
        private static void Apply(DamageVo dvo)
        {
            HBattleActor actor = dvo.Actor();
            if (actor == null)
            {
                return;
            }
            BattleCardVo vo = actor.actorInfo.vo;
            // A maxHp or maxMp of 0 or less leaves the card's current cap unchanged.
            if (dvo.maxHp > 0)
            {
                vo.maxHp = dvo.maxHp;
            }
            if (dvo.maxMp > 0)
            {
                vo.maxMp = dvo.maxMp;
            }
            // With hp 100, max 120 and Absorbamage 0: dhp 30 gives 70, while dhp -50 gives 150,
            // which is clamped to 120.
            vo.hp = Mathf.Clamp(vo.hp - dvo.dhp + dvo.Absorbamage, 0, vo.maxHp);
            // mp, rage and buffList are overwritten with the new values, whereas hp changes by a
            // delta.
            vo.mp = dvo.mp;
            vo.rage = dvo.rage;
            vo.buffList = dvo.buffList;
            MessageCenter.PostMessage(EMessage.Battle_Add_Damage, dvo);
            MessageCenter.PostMessage(EMessage.Battle_Change_Hp, actor.actorInfo);
            MessageCenter.PostMessage(EMessage.Battle_Change_Mp, actor.actorInfo);
            MessageCenter.PostMessage(EMessage.Battle_Change_Rage, actor.actorInfo);
            MessageCenter.PostMessage(EMessage.Battle_Update_Show_Buff, actor.actorInfo);
            // The card is removed only after all the change messages are posted, so listeners see
            // the final 0 hp first.
            if (vo.hp <= 0)
            {
                PureSingleton<HBattleActorMgr>.instance.RemoveActor(actor);
            }
        }
    }
}
