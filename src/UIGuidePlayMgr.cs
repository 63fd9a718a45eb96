/// <summary>
/// 新手引导的播放状态
/// </summary>
public class UIGuidePlayMgr : PureSingleton<UIGuidePlayMgr>
{
    /// <summary>
    /// 是否正在播放引导
    /// </summary>
    public bool _isGuidePlaying;
}
