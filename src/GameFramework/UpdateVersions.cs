namespace GameFramework
{
    /// <summary>
    /// 资源版本（UpdateVersions.xml 的内容，JSON）：resVer 资源版本，zipVer 整包 zip 版本
    /// </summary>
    public class UpdateVersions
    {
        public int resVer;
        public int zipVer;
    }
}
