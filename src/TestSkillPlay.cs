/*
 * Plays one skill presentation between an attacker and a target as a chain of one-shot timers on
 * TimerScaleManager. StartPlay stores the actors, config and finish handler, then waits
 * preSkillInterval before the start effects. The hit then comes either when a flying effect
 * arrives or from separate evade and hit timers. PlayHitFx schedules the damage message and
 * HitEnd, and HitEnd removes the weapon effects and calls the finish handler after
 * postSkillInterval. Config times are seconds, turned into whole milliseconds for the timers.
 */
using UnityEngine;
using battle;

public class TestSkillPlay
{
    /// <summary>
    /// 攻击目标
    /// </summary>
    TestSkillActor attackActor;
    /// <summary>
    /// 防御目标
    /// </summary>
    TestSkillActor targetActor;
    /// <summary>
    /// 技能参数
    /// </summary>
    SkillEffectCfg cfgEffect;
    /// <summary>
    /// 合体技能
    /// </summary>
    bool isMergeTeam;

    /// <summary>
    /// 防御目标位置
    /// </summary>
    Vector2 targetPos;

    /// <summary>
    /// 释放技能结束
    /// </summary>
    Handler SkillEffectHandler;

    /// <summary>
    /// 释放技能表现
    /// </summary>
    public void StartPlay(TestSkillActor mAttackActor, TestSkillActor mTargetActor, SkillEffectCfg mCfgEffect, Handler mPlayFinish, bool mIsMergeTeam = false)
    {
        this.attackActor = mAttackActor;
        this.targetActor = mTargetActor;
        this.isMergeTeam = mIsMergeTeam;
        this.cfgEffect = mCfgEffect;
        this.SkillEffectHandler = mPlayFinish;

        // The target cell is captured here, so the flying effect and the explosion go to this spot
        // even if the target moves later.
        this.targetPos = mTargetActor.cell;

        // Seconds become truncated integer milliseconds. For example, 0.25 gives 250 and 0.0009
        // gives 0.
        TimerBaseManager<TimerScaleManager>.instance.DoOnce((int)(cfgEffect.preSkillInterval * 1000), new Handler(PlayStartFx));
    }

    /// <summary>
    /// 播放起手特效
    /// </summary>
    void PlayStartFx()
    {
        OutLog.SkillPlayLog("---[SkillPlay]---播放起手特效");
        HSkillFxMgr.instance.PlayFx(cfgEffect.weapon1, cfgEffect.skeleton1, attackActor.transform);
        HSkillFxMgr.instance.PlayFx(cfgEffect.weapon2, cfgEffect.skeleton2, attackActor.transform);
        attackActor.actorAnimator.PlayAnimation(cfgEffect.startSelfAnim);
        HSkillFxMgr.instance.PlayFx(cfgEffect.startSelfFx, attackActor.transform, attackActor.cell, targetActor.cell);
        TestSkillEffectMain.instance.PlaySound(cfgEffect.startSound);
        // With isMergeTeam set, the target's start animation and effect and its turn toward the
        // attacker are skipped; only the attacker side plays.
        if (!isMergeTeam)
        {
            targetActor.actorAnimator.PlayAnimation(cfgEffect.startTargetAnim);
            HSkillFxMgr.instance.PlayFx(cfgEffect.startTargetFx, targetActor.transform);
        }
        attackActor.transform.LookAt(targetActor.transform);
        if (!isMergeTeam)
        {
            targetActor.transform.LookAt(attackActor.transform);
        }

        if (cfgEffect.isFly)
        {
            OutLog.SkillPlayLog("---[SkillPlay]---播放飞行特效，完成后播放受击特效");
            // On the flying path, evade and hit both run when the effect completes, so
            // evaTriggerTime and hitTriggerTime are not used.
            new HSkillFlyFxMgr(attackActor.transform, cfgEffect.flyFx, cfgEffect.flyTriggerTime, cfgEffect.flySpeed, targetPos, new Handler(() =>
            {
                PlayEvaFx();
                PlayHitFx();
            }));
        }
        else
        {
            OutLog.SkillPlayLog("---[SkillPlay]---请求受击时间等待:", cfgEffect.hitTriggerTime * 1000);
            // The two timers are independent and both count from PlayStartFx. Evade shows before
            // hit only if evaTriggerTime is smaller.
            TimerBaseManager<TimerScaleManager>.instance.DoOnce((int)(cfgEffect.evaTriggerTime * 1000), new Handler(PlayEvaFx));
            TimerBaseManager<TimerScaleManager>.instance.DoOnce((int)(cfgEffect.hitTriggerTime * 1000), new Handler(PlayHitFx));
        }
    }

    void PlayEvaFx()
    {
        OutLog.SkillPlayLog("---[SkillPlay]---播放闪避特效");
        // eva is set by the caller before playback starts; this step only shows the evade state
        // when the flag is true.
        if (targetActor.eva)
        {
            targetActor.actorAnimator.EvaState(cfgEffect.evaInterval);
        }
    }
    void PlayHitFx()
    {
        OutLog.SkillPlayLog("---[SkillPlay]---播放受击特效");
        // The explosion effect plays at the captured target position whether or not the target
        // evades.
        HSkillFxMgr.instance.PlayFx(cfgEffect.flyExplosionFx, targetPos);
        if (!targetActor.eva)
        {
            targetActor.actorAnimator.HitState(cfgEffect.hitInterval);
            HSkillFxMgr.instance.PlayFx(cfgEffect.hitFx, targetActor.transform);
            TestSkillEffectMain.instance.PlaySound(cfgEffect.hitSound);
        }
        // Both timers count from the hit. With damageTriggerTime 0.1 and hitInterval 0.5, the
        // damage message comes at 100 ms and HitEnd at 500 ms.
        TimerBaseManager<TimerScaleManager>.instance.DoOnce((int)(cfgEffect.damageTriggerTime * 1000), new Handler(PlayDamageFx));
        TimerBaseManager<TimerScaleManager>.instance.DoOnce((int)(cfgEffect.hitInterval * 1000), new Handler(HitEnd));
    }

    void PlayDamageFx()
    {
        MessageCenter.PostMessage(EMessage.Battle_Shapk);
    }

    void HitEnd()
    {
        OutLog.SkillPlayLog("---[SkillPlay]---受击结束");
        HSkillFxMgr.instance.DestroyFx(cfgEffect.weapon1, cfgEffect.skeleton1);
        HSkillFxMgr.instance.DestroyFx(cfgEffect.weapon2, cfgEffect.skeleton2);
        // The finish handler runs postSkillInterval after HitEnd, which ends this play's chain.
        TimerBaseManager<TimerScaleManager>.instance.DoOnce((int)(cfgEffect.postSkillInterval * 1000), new Handler(EffectPlayFinish));
    }

    void EffectPlayFinish()
    {
        if (SkillEffectHandler != null)
        {
            SkillEffectHandler.Invoke();
        }
    }
}
