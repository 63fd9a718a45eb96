/// <summary>
/// 单例基类：第一次取 instance 时创建。
/// </summary>
public class PureSingleton<T> where T : new()
{
    private static T _instance;

    public static T instance
    {
        get
        {
            // Created on first access; the new() constraint allows the parameterless constructor
            // call.
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }
}
