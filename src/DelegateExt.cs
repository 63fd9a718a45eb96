/*
 * Delegate helpers for calling event handlers defensively. Example: with handlers A, B and C where
 * B throws, RunSubDelegates still runs A and C, and onError receives B's exception once.
 */
using System;

/// <summary>
/// 委托扩展。
/// </summary>
public static class DelegateExt
{
    /// <summary>
    /// 逐个调用委托链上的每个处理函数，某个抛出的异常交给 onError，不影响其余处理函数。
    /// </summary>
    public static void RunSubDelegates<E>(this Action<E, object> d, Action<Exception> onError, E typ, object arg)
    {
        if (d == null)
        {
            return;
        }
        foreach (Delegate sub in d.GetInvocationList())
        {
            try
            {
                ((Action<E, object>)sub)(typ, arg);
            }
            catch (Exception e)
            {
                onError(e);
            }
        }
    }

    /// <summary>
    /// 不为空时调用。
    /// </summary>
    public static void DoOnceNull(this Action a)
    {
        if (a != null)
        {
            a();
        }
    }
}
