/// <summary>
/// 请求一类任务的列表；isRefresh 为 true 时服务器先刷新这类任务
/// </summary>
public class UITaskCVo
{
    public TaskType type;
    public bool isRefresh;
}
