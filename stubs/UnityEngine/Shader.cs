// Stand-in for Unity's Shader: a named shader; Find returns one for any name.
namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            Shader s = new Shader();
            s.name = name;
            return s;
        }

        public static int PropertyToID(string name)
        {
            return name.GetHashCode();
        }
    }
}
