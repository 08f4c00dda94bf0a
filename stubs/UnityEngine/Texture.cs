// Stand-in for UnityEngine.Texture: a blank placeholder named after its path (art is not shipped).
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
