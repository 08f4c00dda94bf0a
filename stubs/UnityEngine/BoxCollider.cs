// Stand-in for UnityEngine.BoxCollider: the box that clicks hit.
namespace UnityEngine
{
    public class BoxCollider : Component
    {
        public Vector3 center;
        public Vector3 size;
    }
}
