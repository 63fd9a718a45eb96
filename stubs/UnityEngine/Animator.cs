// Stand-in for Unity's Animator: Play records the state and when it began; a played state counts as finished
// (normalizedTime >= 1) after StateLength seconds of game time.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Seconds of game time a played state lasts.
        public static float StateLength = 1f;

        private string m_State = "";
        private double m_StateStart;

        public float speed = 1f;

        public void Play(string stateName)
        {
            Play(stateName, -1, 0f);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_State = stateName ?? "";
            m_StateStart = Time.s_Time - normalizedTime * StateLength;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float t = StateLength > 0f ? (float)((Time.s_Time - m_StateStart) * speed / StateLength) : 1f;
            return new AnimatorStateInfo(m_State.Length == 0 ? 1f : t);
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly float m_NormalizedTime;

        internal AnimatorStateInfo(float normalizedTime)
        {
            m_NormalizedTime = normalizedTime;
        }

        public float normalizedTime
        {
            get { return m_NormalizedTime; }
        }
    }
}
