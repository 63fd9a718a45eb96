/*
 * Registry of data managers that are disposed together. Add skips an object already registered,
 * and the list is never cleared, so each DisposeAll disposes every registered manager again.
 */
using System.Collections.Generic;

/// <summary>
/// 收集需要在登出/重新登录时清理的数据管理器
/// </summary>
public class DisposeDataMgr : PureSingleton<DisposeDataMgr>
{
    private List<IDispose> disposeList = new List<IDispose>();

    public void Add(IDispose dispose)
    {
        if (!disposeList.Contains(dispose))
        {
            disposeList.Add(dispose);
        }
    }

    public void DisposeAll()
    {
        // Loops over a copy, so a Dispose that calls Add does not break the loop.
        foreach (IDispose dispose in disposeList.ToArray())
        {
            dispose.Dispose();
        }
    }
}
