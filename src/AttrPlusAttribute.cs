/// <summary>
/// 一条加成属性：属性 id 和数值
/// </summary>
public class AttrPlusAttribute
{
    public int AttributeID;
    public int value;
}
