/*
 * Plays named animation states on a card's Animator and logs each one. EvaState and HitState play
 * a reaction and schedule a return to idle on the battle's scaled timer.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 卡牌动作（记下状态名、交给 Animator 播放并写日志；闪避、受击过一段时间回到 idle）
    /// </summary>
    public class HActorAnimator : MonoBehaviour
    {
        public Animator animator;
        public string state = "idle";

        public HActorAnimator Init(Animator animator)
        {
            this.animator = animator;
            return this;
        }

        public void PlayAnimation(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                // The name is recorded even when no Animator was found.
                state = name;
                if (animator != null)
                {
                    animator.Play(name);
                }
                OutLog.SkillPlayLog(Time.time.ToString("F2"), "[动作]", gameObject.name, name);
            }
        }

        public void EvaState(double sec)
        {
            PlayFor("eva", sec);
        }

        public void HitState(double sec)
        {
            PlayFor("hit", sec);
        }

        private void PlayFor(string name, double sec)
        {
            PlayAnimation(name);
            // Seconds become milliseconds, e.g. 0.35 gives 350; the switch to idle still fires if
            // another animation started in the meantime.
            HBattleMap.scaleTimeMgr.DoOnce((int)(sec * 1000), () => PlayAnimation("idle"), false);
        }
    }
}
