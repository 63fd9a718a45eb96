// Stand-in for Unity's AudioSource: keeps clip, volume and flags; playing lasts the clip's length of game time.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private double m_PlayEnd = -1;

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float spatialBlend;

        // The clip last given to PlayOneShot (what a listener would have heard last).
        public AudioClip lastOneShot;

        public bool isPlaying
        {
            get { return clip != null && (loop ? m_PlayEnd >= 0 : Time.s_Time < m_PlayEnd); }
        }

        public void Play()
        {
            m_PlayEnd = clip != null ? Time.s_Time + clip.length : -1;
        }

        public void Stop()
        {
            m_PlayEnd = -1;
        }

        public void Pause()
        {
            m_PlayEnd = -1;
        }

        public void PlayOneShot(AudioClip clip)
        {
            lastOneShot = clip;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            lastOneShot = clip;
        }
    }
}
