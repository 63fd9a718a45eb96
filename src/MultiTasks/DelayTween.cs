/*
 * Component that spreads callbacks evenly over a duration by summing Time.deltaTime in Update,
 * then destroys itself and calls whenTimeout. StartDelay adds it to the target and returns a
 * cancel action. That action disables and destroys the component if it still exists, so nothing
 * more runs.
 */
using System;
using UnityEngine;

namespace MultiTasks
{
    /// <summary>
    /// 延时动作：在 duration 内均匀地依次执行 acts，到时执行 whenTimeout。挂在目标物体上，物体销毁即停止。
    /// </summary>
    public class DelayTween : MonoBehaviour
    {
        private float duration;
        private Action whenTimeout;
        private Action[] acts;
        private float elapsed;
        private int nextAct;

        public DelayTween()
        {
        }

        /// <summary>
        /// 第 i 个动作在 duration * (i + 1) / acts.Length 时执行，随后执行 whenTimeout。返回的 Action 用于取消。
        /// </summary>
        public static Action StartDelay(GameObject target, float duration, Action whenTimeout, params Action[] acts)
        {
            DelayTween tween = target.AddComponent<DelayTween>();
            tween.duration = duration;
            tween.whenTimeout = whenTimeout;
            tween.acts = acts ?? new Action[0];
            return () =>
            {
                if (tween)
                {
                    tween.enabled = false;
                    Destroy(tween);
                }
            };
        }

        void Update()
        {
            elapsed += Time.deltaTime;
            // A long frame can fire several actions at once; duration 2 with 4 acts fires them at
            // 0.5, 1, 1.5 and 2 seconds. With no acts, the count check stops the loop before any
            // division.
            while (enabled && nextAct < acts.Length && elapsed >= duration * (nextAct + 1) / acts.Length)
            {
                Action act = acts[nextAct];
                nextAct++;
                if (act != null)
                {
                    act();
                }
            }
            if (enabled && elapsed >= duration)
            {
                enabled = false;
                Destroy(this);
                if (whenTimeout != null)
                {
                    whenTimeout();
                }
            }
        }
    }
}
