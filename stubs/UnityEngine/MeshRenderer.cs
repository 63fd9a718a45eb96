// Stand-in for Unity's MeshRenderer and SkinnedMeshRenderer: renderers that keep their materials.
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }
}
