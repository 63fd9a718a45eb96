/*
 * Plays skill pushes one at a time: while one plays (actorActive), new pushes wait in a static
 * queue shared by all instances. After each play the main attacker's skill is marked as used and
 * the next queued push starts. The AI resumes only when the queue is empty.
 */
using System.Collections.Generic;

namespace battle
{
    /// <summary>
    /// 技能推送：一次播一个，播放中来的推送排队。播完记下主攻卡牌用过的技能，AI 在跑时继续
    /// </summary>
    public class HBattleAttackPushMgr
    {
        private static Queue<CardAttackPushSVo> queue = new Queue<CardAttackPushSVo>();

        public void AttackPush(CardAttackPushSVo vo)
        {
            if (PureSingleton<HBattleDataMgr>.instance.actorActive)
            {
                queue.Enqueue(vo);
                return;
            }
            new HSkillPlay().StartPlaySkill(vo, () => PlayFinish(vo));
        }

        private void PlayFinish(CardAttackPushSVo vo)
        {
            HBattleActor actor = PureSingleton<HBattleActorMgr>.instance.GetActor(vo.attackGroupId, vo.mainAttackCardId);
            if (actor != null)
            {
                // Stored as the skill type's number, which CanUse compares with the action's
                // number.
                actor.actorInfo.vo.usedSkills.Add((int)vo.attackSkillType);
                if (vo.isCardRoundOver)
                {
                    actor.actorInfo.roundOver = true;
                    // Set when the push ends the card's round, so SwitchIdleState will not send
                    // CardRoundOver again.
                    actor.actorInfo.idleEnd = true;
                }
            }
            MessageCenter.PostMessage(EMessage.Battle_Actor_Action_End);
            if (queue.Count > 0)
            {
                AttackPush(queue.Dequeue());
                return;
            }
            PureSingleton<HBattleAIMgr>.instance.ContinuePlayAi();
        }

        /// <summary>
        /// 还有没播的推送
        /// </summary>
        public static bool IsBusy
        {
            get { return queue.Count > 0 || PureSingleton<HBattleDataMgr>.instance.actorActive; }
        }

        public static void Clear()
        {
            queue.Clear();
        }
    }
}
