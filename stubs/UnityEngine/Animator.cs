// Stand-in for Unity's Animator: Play records the state and when it began; a played state counts as finished
// (normalizedTime >= 1) after StateLength seconds of game time. Parameters are kept as set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        // Seconds of game time a played state lasts.
        public static float StateLength = 1f;

        private string m_State = "";
        private double m_StateStart;
        private readonly Dictionary<string, object> m_Params = new Dictionary<string, object>();

        public float speed = 1f;
        public bool applyRootMotion;
        public RuntimeAnimatorController runtimeAnimatorController;
        public AnimatorCullingMode cullingMode;

        public void Play(string stateName)
        {
            Play(stateName, -1, 0f);
        }

        public void Play(string stateName, int layer)
        {
            Play(stateName, layer, 0f);
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_State = stateName ?? "";
            m_StateStart = Time.s_Time - normalizedTime * StateLength;
        }

        public void CrossFade(string stateName, float transitionDuration)
        {
            Play(stateName);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            float t = StateLength > 0f ? (float)((Time.s_Time - m_StateStart) * speed / StateLength) : 1f;
            return new AnimatorStateInfo(m_State, m_State.Length == 0 ? 1f : t, StateLength);
        }

        public void SetTrigger(string name) { m_Params[name] = true; }
        public void ResetTrigger(string name) { m_Params.Remove(name); }
        public void SetBool(string name, bool value) { m_Params[name] = value; }
        public bool GetBool(string name) { object v; return m_Params.TryGetValue(name, out v) && v is bool && (bool)v; }
        public void SetFloat(string name, float value) { m_Params[name] = value; }
        public float GetFloat(string name) { object v; return m_Params.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
        public void SetInteger(string name, int value) { m_Params[name] = value; }
        public int GetInteger(string name) { object v; return m_Params.TryGetValue(name, out v) && v is int ? (int)v : 0; }

        public static int StringToHash(string name)
        {
            return name.GetHashCode();
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string m_Name;
        private readonly float m_NormalizedTime;
        private readonly float m_Length;

        internal AnimatorStateInfo(string name, float normalizedTime, float length)
        {
            m_Name = name;
            m_NormalizedTime = normalizedTime;
            m_Length = length;
        }

        public float normalizedTime
        {
            get { return m_NormalizedTime; }
        }

        public float length
        {
            get { return m_Length; }
        }

        public int shortNameHash
        {
            get { return Animator.StringToHash(m_Name ?? ""); }
        }

        public bool IsName(string name)
        {
            return m_Name == name;
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public enum AnimatorCullingMode
    {
        AlwaysAnimate = 0,
        CullUpdateTransforms = 1,
        CullCompletely = 2,
    }
}
