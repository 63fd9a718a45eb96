// Stand-in for Unity's ParticleSystem: Play/Stop/Clear and isPlaying; emits nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool m_Playing;

        public bool loop;
        public float duration = 1f;
        public float startDelay;
        public float playbackSpeed = 1f;

        public bool isPlaying
        {
            get { return m_Playing; }
        }

        public bool isStopped
        {
            get { return !m_Playing; }
        }

        public void Play()
        {
            m_Playing = true;
        }

        public void Play(bool withChildren)
        {
            m_Playing = true;
        }

        public void Stop()
        {
            m_Playing = false;
        }

        public void Stop(bool withChildren)
        {
            m_Playing = false;
        }

        public void Pause()
        {
            m_Playing = false;
        }

        public void Clear()
        {
        }

        public void Simulate(float t)
        {
        }
    }
}
