/// <summary>
/// 新手引导数据
/// </summary>
public class UIGuideDataMgr : PureSingleton<UIGuideDataMgr>
{
    /// <summary>
    /// 回到主城时检查是否有要开始的引导。本版本的引导表（Guide、GuideStep）没有步骤，所以没有引导可开始。
    /// </summary>
    public void BackMainCityStartGuide()
    {
    }
}
