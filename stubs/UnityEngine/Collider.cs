// Stand-in for Unity's Collider: keeps enabled (no physics runs).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
}
