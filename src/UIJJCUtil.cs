/// <summary>
/// 竞技场界面的小工具
/// </summary>
public static class UIJJCUtil
{
    /// <summary>
    /// 前三名的名次图片
    /// </summary>
    public static string GetTop3Textrue(int rank)
    {
        return "排名" + rank;
    }

    /// <summary>
    /// 前三名的标题颜色条
    /// </summary>
    public static string GetTop3BackGround(int rank)
    {
        return "排名颜色" + rank;
    }
}
