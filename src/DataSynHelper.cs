/*
 * Wraps LitJson's JsonMapper in both directions. The static constructor runs before either method
 * is first used, so the numeric importers are in place before any table is parsed. Example: a JSON
 * 3 read as int fills a float field as 3f, and 1.5 read as double becomes 1.5f.
 */
using LitJson;

/// <summary>
/// JSON 与对象互转（LitJson）。LitJson 读到的数字是 int/long/double，这里注册转换，
/// 让它们也能赋给 float/long/double 字段。
/// </summary>
public static class DataSynHelper
{
    static DataSynHelper()
    {
        JsonMapper.RegisterImporter<double, float>(v => (float)v);
        JsonMapper.RegisterImporter<int, float>(v => v);
        JsonMapper.RegisterImporter<long, float>(v => v);
        JsonMapper.RegisterImporter<int, long>(v => v);
        JsonMapper.RegisterImporter<int, double>(v => v);
        JsonMapper.RegisterImporter<long, double>(v => v);
    }

    public static T ToObject<T>(this string json)
    {
        return JsonMapper.ToObject<T>(json);
    }

    public static string ToJson(object obj)
    {
        return JsonMapper.ToJson(obj);
    }
}
