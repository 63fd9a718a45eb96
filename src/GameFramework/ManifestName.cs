namespace GameFramework
{
    /// <summary>
    /// manifest 名字（AssetBundleManager.manifestNames 的元素）
    /// </summary>
    public class ManifestName
    {
    }
}
