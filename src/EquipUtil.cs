/// <summary>
/// 装备和加成属性的显示文字
/// </summary>
public static class EquipUtil
{
    /// <summary>
    /// 属性名（语言 key：ui_attribute_属性id）
    /// </summary>
    public static string GetAttributeName(int attributeId)
    {
        return Language.text("ui_attribute_" + attributeId);
    }
}
