// Stand-in for Unity's AnimationClip: a named clip with a length and wrap mode; no curves.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode = WrapMode.Once;

        public AnimationClip()
        {
            name = "clip";
        }
    }
}
