/*
 * Holds the latest task list per task type, as received from the server, and clears everything
 * when the shared dispose manager runs.
 */
using System.Collections.Generic;

/// <summary>
/// 任务数据，按任务类型（新手福利、成就、每日）分列表保存；还没收到任何列表时 TaskDic 为 null
/// </summary>
public class UITaskDataMgr : PureSingleton<UITaskDataMgr>, IDispose
{
    public Dictionary<TaskType, List<UITaskNetVo.TaskVo>> TaskDic;

    public UITaskDataMgr()
    {
        // Registering here lets DisposeDataMgr call Dispose, which drops all lists so the indexer
        // returns null again.
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    /// <summary>
    /// 某类任务的列表；没有时为 null
    /// </summary>
    public List<UITaskNetVo.TaskVo> this[TaskType type]
    {
        get
        {
            List<UITaskNetVo.TaskVo> list;
            if (TaskDic == null || !TaskDic.TryGetValue(type, out list))
            {
                return null;
            }
            return list;
        }
    }

    /// <summary>
    /// 保存服务器发来的一类任务列表；新手福利列表到了发 Welfare_GetNoviceInfo（主城据此显示新手按钮）
    /// </summary>
    public void SetTaskList(TaskType type, List<UITaskNetVo.TaskVo> list)
    {
        if (TaskDic == null)
        {
            TaskDic = new Dictionary<TaskType, List<UITaskNetVo.TaskVo>>();
        }
        // A null list is stored as an empty one, so after a reply the indexer never returns null
        // for that type. A later reply replaces the earlier list.
        TaskDic[type] = list == null ? new List<UITaskNetVo.TaskVo>() : list;
        if (type == TaskType.NoviceWelfare)
        {
            MessageCenter.PostMessage(EMessage.Welfare_GetNoviceInfo);
        }
    }

    public void Dispose()
    {
        TaskDic = null;
    }
}
