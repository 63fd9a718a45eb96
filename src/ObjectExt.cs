/// <summary>
/// object 扩展。
/// </summary>
public static class ObjectExt
{
    /// <summary>
    /// 空对象返回 "null"，否则 ToString()。
    /// </summary>
    public static string GenNullStrRep(this object o)
    {
        return o == null ? "null" : o.ToString();
    }
}
