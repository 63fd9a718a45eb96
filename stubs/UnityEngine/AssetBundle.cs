// Stand-in for Unity's AssetBundle: a bundle that can be unloaded.
namespace UnityEngine
{
    public class AssetBundle : Object
    {
        public void Unload(bool unloadAllLoadedObjects)
        {
            m_Destroyed = true;
        }
    }
}
