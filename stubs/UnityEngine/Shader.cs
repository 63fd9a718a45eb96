// Stand-in for Unity's Shader: a named shader.
namespace UnityEngine
{
    public class Shader : Object
    {
    }
}
