/// <summary>
/// 网络接收者基类：每个模块的接收者是一个单例（instance）
/// </summary>
public class NetBaseReception<T> : PureSingleton<T> where T : class, new()
{
}
