// Stand-in for UnityEngine.RaycastHit: where the last click hit.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
    }
}
