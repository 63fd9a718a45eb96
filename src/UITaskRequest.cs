/// <summary>
/// 任务模块的请求
/// </summary>
public class UITaskRequest
{
    /// <summary>
    /// 请求一类任务的列表
    /// </summary>
    public static void GetTaskList(TaskType type, bool isRefresh)
    {
        UIWaiting.Show();
        UITaskCVo cVo = new UITaskCVo();
        cVo.type = type;
        // isRefresh is passed through unchanged, and UITaskReception stores the reply under the
        // type the reply carries.
        cVo.isRefresh = isRefresh;
        GameSocket.SendMessage(ENetModule.TASK, (int)TaskCmd.GET_TASK_LIST, cVo);
    }
}
