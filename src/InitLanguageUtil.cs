/// <summary>
/// Supplies the fixed English texts for the update and loading screens: button labels, a download
/// prompt, progress lines and a network error. The progress methods format their double with {0:F},
/// a fixed-point number that has two decimals under common cultures, so 42.5 becomes 42.50%.
/// </summary>
public class InitLanguageUtil
{
    /// <summary>
    /// 是
    /// </summary>
    public static string GetYes()
    {
        return "Yes";
    }

    /// <summary>
    /// 退出
    /// </summary>
    public static string GetExit()
    {
        return  "Exit";
    }

    /// <summary>
    /// 是否确认下载
    /// </summary>
    public static string GetConfirmDownloadTip(double value)
    {
        return string.Format("Do you want to download the update data? Please download it in the Wifi environment");
    }

    /// <summary>
    /// 加载配置文件
    /// </summary>
    public static string GetLoadConfig(double value)
    {
        // The value is expected to be a percentage already, not a 0 to 1 ratio; for example,
        // ResUpdateMgr multiplies its ratio by 100 before passing it.
        return string.Format("Loading profile(No need mobile data) {0:F}%", value);
    }

    /// <summary>
    /// 解压游戏数据
    /// </summary>
    public static string GetUnZip(double value)
    {
        return string.Format("Extracting game resources(No need mobile data) {0:F}%", value);
    }

    /// <summary>
    /// 解压下载数据
    /// </summary>
    public static string GetUnZipDownload(double value)
    {
        return string.Format("Extracting download resources(No need mobile data) {0:F}%", value);
    }

    /// <summary>
    /// 下载
    /// </summary>
    public static string GetDownload(double value)
    {
        return string.Format("Downloading {0:F}%", value);
    }

    /// <summary>
    /// 网络错误
    /// </summary>
    public static string GetNetworkConnectionFailure()
    {
        return "Loading the data error, please check the network connection.";
    }

    /// <summary>
    /// 游戏初始化中
    /// </summary>
    public static string GetInitGame()
    {
        return "Initializing the game, please wait...";
    }
}
