// Stand-in for Unity's AudioSource: keeps clip and flags; playing lasts the clip's length of game time.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private double m_PlayEnd = -1;

        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;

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

        public void PlayOneShot(AudioClip clip)
        {
            lastOneShot = clip;
        }
    }
}
