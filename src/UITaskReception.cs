/*
 * Handles task replies. A task list reply is parsed and stored per type in UITaskDataMgr, and
 * during initial loading it also counts as one received response.
 */
using System.Collections.Generic;

/// <summary>
/// 任务模块的回复
/// </summary>
public class UITaskReception : NetBaseReception<UITaskReception>, INetReception
{
    //一类任务的列表
    public class TaskListSVo
    {
        public EResultCode result;
        public TaskType type;
        public List<UITaskNetVo.TaskVo> taskList;
    }

    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // Same waiting-indicator rule as the other receptions: it is hidden only outside initial
        // loading and only for command codes below 10000.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        switch ((TaskCmd)mCmd)
        {
            case TaskCmd.GET_TASK_LIST:
                {
                    TaskListSVo svo = json.ToObject<TaskListSVo>();
                    PureSingleton<UITaskDataMgr>.instance.SetTaskList(svo.type, svo.taskList);
                    if (GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                }
                break;
        }
    }
}
