// Stand-in for Unity's legacy Animation: Play starts a clip that plays for its length of game time
// (isPlaying until then); clips are kept by name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour, IEnumerable
    {
        private readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        private AnimationState m_Playing;

        public AnimationClip clip;

        /// <summary>
        /// In this stub only the state last started through Play counts, while Unity's isPlaying is
        /// true when any animation of the component is playing.
        /// </summary>
        public bool isPlaying
        {
            get { return m_Playing != null && m_Playing.IsRunning; }
        }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                return m_States.TryGetValue(name, out s) ? s : null;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            m_States[newName] = new AnimationState(clip);
        }

        public bool Play()
        {
            // With no clip set, this stub makes an empty clip and plays it, where Unity's Play
            // returns false because there is nothing to play.
            if (clip == null)
            {
                clip = new AnimationClip();
            }
            string n = clip.name;
            if (!m_States.ContainsKey(n))
            {
                AddClip(clip, n);
            }
            return Play(n);
        }

        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null)
            {
                return false;
            }
            s.m_Start = Time.s_Time;
            s.enabled = true;
            m_Playing = s;
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            return new List<AnimationState>(m_States.Values).GetEnumerator();
        }
    }

    public class AnimationState
    {
        internal double m_Start;

        public AnimationClip clip;
        public bool enabled;
        public float speed = 1f;
        public WrapMode wrapMode = WrapMode.Default;

        internal AnimationState(AnimationClip clip)
        {
            this.clip = clip;
        }

        public float length
        {
            get { return clip != null ? clip.length : 0f; }
        }

        public float time
        {
            get { return (float)(Time.s_Time - m_Start) * speed; }
            set { m_Start = Time.s_Time - value / (speed == 0f ? 1f : speed); }
        }

        internal bool IsRunning
        {
            get
            {
                WrapMode w = wrapMode != WrapMode.Default ? wrapMode : (clip != null ? clip.wrapMode : WrapMode.Once);
                return enabled && (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || time < length);
            }
        }
    }

    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8,
    }
}
