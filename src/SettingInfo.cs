/*
 * Plain data object that SettingData serializes whole to JSON. The field defaults here are what a
 * fresh install gets when no file exists.
 */
using GameFramework;

/// <summary>
/// 本地用户设置（账号、语言、服务器、资源版本等），由 SettingData 存成 JSON 文件。
/// </summary>
public class SettingInfo
{
    public enum Langulage
    {
        none,       //未选择
        chinese,
        english,
    }

    public string accountName = string.Empty;
    public string accountPw = string.Empty;
    public string visitorName = string.Empty;
    public string serverName = string.Empty;   //上次选择的服务器
    /// <summary>
    /// Stays none until a language is chosen; RandomNameCfgHelper treats any value other than
    /// chinese as english.
    /// </summary>
    public Langulage langulage = Langulage.none;
    public int lastShowDay;                    //公告“不再提示”的日期（yyyyMMdd），0 为每次都显示
    public bool isUnzipFinish = true;          //false：下次启动要解压 download/Android.zip
    public UpdateVersions updateVersion = new UpdateVersions();
}
