/// <summary>
/// 卡牌界面用的图标名
/// </summary>
public static class CardUtil
{
    /// <summary>
    /// 属性（元素）图标
    /// </summary>
    public static string GetElementIcon(int element)
    {
        return "element_" + element;
    }

    /// <summary>
    /// 职业图标（卡牌数据里的职业）
    /// </summary>
    public static string GetCareerIcon(ECardCareer career)
    {
        return "career_" + (int)career;
    }

    /// <summary>
    /// 职业图标（配置里的职业），与 ECardCareer 数值一致
    /// </summary>
    public static string GetCareerIcon(ECareerType career)
    {
        return "career_" + (int)career;
    }
}
