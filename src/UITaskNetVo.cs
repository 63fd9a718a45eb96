using System.Collections.Generic;

/// <summary>
/// 任务消息的数据
/// </summary>
public class UITaskNetVo
{
    /// <summary>
    /// 一个任务：任务表 id、状态、当前进度
    /// </summary>
    public class TaskVo
    {
        public int taskId;
        public TaskState state;
        public int value;
    }
}
