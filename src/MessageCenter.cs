/*
 * Static event registry keyed by EMessage. Zero-, one- and two-argument handlers share one list
 * per id. PostMessage calls only the handlers whose generic type arguments match the number and
 * runtime types of the posted arguments. Dispatch runs over a copy of the list, and an exception
 * in one handler is logged without stopping the rest.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 消息中心：按 EMessage 注册回调，PostMessage 按参数个数和类型分发给对应的回调。
/// 只在 UI 线程使用。
/// </summary>
public static class MessageCenter
{
    private static Dictionary<EMessage, List<Delegate>> messageTable = new Dictionary<EMessage, List<Delegate>>();

    public static void AddMessage(EMessage id, Handler handler)
    {
        Add(id, handler);
    }

    public static void AddMessage<T>(EMessage id, Handler<T> handler)
    {
        Add(id, handler);
    }

    public static void AddMessage<T1, T2>(EMessage id, Handler<T1, T2> handler)
    {
        Add(id, handler);
    }

    public static void RemoveMessage(EMessage id, Handler handler)
    {
        Remove(id, handler);
    }

    public static void RemoveMessage<T>(EMessage id, Handler<T> handler)
    {
        Remove(id, handler);
    }

    public static void RemoveMessage<T1, T2>(EMessage id, Handler<T1, T2> handler)
    {
        Remove(id, handler);
    }

    /// <summary>
    /// 发送消息：参数个数和类型都对得上的回调才会收到
    /// </summary>
    public static void PostMessage(EMessage id, params object[] args)
    {
        List<Delegate> list;
        if (!messageTable.TryGetValue(id, out list) || list.Count == 0)
        {
            return;
        }
        if (args == null)
        {
            // A null array passed as the params argument counts as one null argument, so it
            // reaches only one-argument handlers whose type accepts null.
            args = new object[] { null };
        }
        // Because this is a snapshot, handlers added or removed during dispatch take effect from
        // the next post.
        foreach (Delegate handler in list.ToArray())
        {
            if (!Match(handler, args))
            {
                continue;
            }
            try
            {
                // Zero arguments match only a non-generic delegate, and only Handler can be
                // registered that way, so it is called directly instead of by reflection.
                if (args.Length == 0)
                {
                    ((Handler)handler)();
                }
                else
                {
                    handler.DynamicInvoke(args);
                }
            }
            catch (Exception e)
            {
                // DynamicInvoke wraps the handler's exception in TargetInvocationException, so the
                // inner one is logged.
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                OutLog.LogError("MessageCenter " + id + ": " + inner.Message, inner.StackTrace);
            }
        }
    }

    private static void Add(EMessage id, Delegate handler)
    {
        if (handler == null)
        {
            return;
        }
        List<Delegate> list;
        if (!messageTable.TryGetValue(id, out list))
        {
            list = new List<Delegate>();
            messageTable.Add(id, list);
        }
        list.Add(handler);
    }

    private static void Remove(EMessage id, Delegate handler)
    {
        List<Delegate> list;
        if (handler != null && messageTable.TryGetValue(id, out list))
        {
            // Only the first equal delegate is removed, so one Remove undoes one Add.
            int index = list.FindIndex(a => a.Equals(handler));
            if (index >= 0)
            {
                list.RemoveAt(index);
            }
        }
    }

    private static bool Match(Delegate handler, object[] args)
    {
        Type[] types = handler.GetType().IsGenericType ? handler.GetType().GetGenericArguments() : Type.EmptyTypes;
        if (types.Length != args.Length)
        {
            return false;
        }
        for (int i = 0; i < types.Length; i++)
        {
            if (args[i] == null)
            {
                // A null argument matches reference and Nullable types but not plain value types
                // such as int.
                if (types[i].IsValueType && Nullable.GetUnderlyingType(types[i]) == null)
                {
                    return false;
                }
            }
            else if (!types[i].IsInstanceOfType(args[i]))
            {
                return false;
            }
        }
        return true;
    }
}
