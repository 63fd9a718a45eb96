/// <summary>
/// 新手引导工具
/// </summary>
public static class UIGuideUtil
{
    /// <summary>
    /// 当前引导要点击的按钮名
    /// </summary>
    public static string CurButtonName = string.Empty;
}
