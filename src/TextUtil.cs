public static class TextUtil
{
    /// <summary>
    /// "now/max"；colored 时 now 未达到 max 显示红色
    /// </summary>
    public static string GetProgressText(int now, int max, bool colored = true)
    {
        if (colored && now < max)
        {
            return "[ff0000]" + now + "[-]/" + max;
        }
        return now + "/" + max;
    }
}
