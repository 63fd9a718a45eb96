namespace GameFramework
{
    /// <summary>
    /// 一个 AssetBundle 文件的信息（UpdateABMap.ab 的一项）
    /// </summary>
    public class AssetBundleData
    {
        public string abName;
        public string abHash;
        public long size;
    }
}
