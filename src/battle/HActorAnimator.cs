using UnityEngine;

namespace battle
{
    /// <summary>
    /// 卡牌动作（只记当前状态名；闪避、受击过一段时间回到 idle）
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
                state = name;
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
            state = name;
            HBattleMap.scaleTimeMgr.DoOnce((int)(sec * 1000), () => PlayAnimation("idle"), false);
        }
    }
}
