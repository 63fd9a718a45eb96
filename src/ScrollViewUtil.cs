/// <summary>
/// Static helper that calls UIScrollView.ResetPosition to return a scroll view to the top.
/// </summary>
public static class ScrollViewUtil
{
    /// <summary>
    /// 滚动到顶部
    /// </summary>
    public static void ResetPositionToTop(UIScrollView scrollView)
    {
        scrollView.ResetPosition();
    }
}
