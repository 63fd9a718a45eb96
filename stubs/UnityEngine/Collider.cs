// Stand-in for Unity's Collider: keeps enabled and isTrigger (no physics runs).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }
}
