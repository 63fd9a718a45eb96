/// <summary>
/// 平台配置：id 为平台号（SDK.platformId），url 为新版本下载地址
/// </summary>
public class PlatformCfg : ICfg
{
    public int id;
    public string url;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
