// Stand-in for Unity's AudioClip: a named clip with a length; no sound data.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length = 1f;
    }
}
