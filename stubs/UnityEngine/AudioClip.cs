// Stand-in for Unity's AudioClip: a named clip with a length; no sound data.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length = 1f;
        public int channels = 2;
        public int frequency = 44100;
        public int samples = 44100;
    }
}
