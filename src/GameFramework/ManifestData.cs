namespace GameFramework
{
    /// <summary>
    /// ManifestMap.ab 的一项：一个 AssetBundle 的清单信息
    /// </summary>
    public class ManifestData
    {
        public string abName;
    }
}
