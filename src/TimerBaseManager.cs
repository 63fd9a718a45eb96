/*
 * Keeps a list of pending callbacks, each due either by milliseconds on the subclass clock or by
 * this class's own frame counter. AdvanceTime runs the ones that are due, drops one-shots and
 * reschedules loops. All Do methods go through Create. Remove matches by delegate equality, so the
 * same method on the same target counts as one timer. Each subclass T gets its own lazily created
 * instance.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 定时器基类：毫秒延时、循环和按帧延时的回调。子类给出时钟 currentTime（毫秒），
/// 每帧调用一次 AdvanceTime。cover 为 true 时，同一个回调再次加入会替换还没执行的那一个。
/// </summary>
public abstract class TimerBaseManager<T> where T : TimerBaseManager<T>, new()
{
    private class TimerHandler
    {
        public bool repeat;
        public bool useFrame;
        public int delay;
        public long exeTime;
        public Delegate method;
        public object[] args;
    }

    private static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }

    private List<TimerHandler> handlers = new List<TimerHandler>();
    private int currFrame;

    public abstract long currentTime { get; }

    /// <summary>
    /// 执行到期的回调，每帧一次
    /// </summary>
    public void AdvanceTime()
    {
        // The frame counter rises before checking, so a frame timer added with delay 1 during
        // frame 5 (exeTime 6) runs on the next call.
        currFrame++;
        long now = currentTime;
        // Iterating over a copy lets callbacks add or remove timers; timers added now wait for the
        // next call.
        List<TimerHandler> list = new List<TimerHandler>(handlers);
        for (int i = 0; i < list.Count; i++)
        {
            TimerHandler handler = list[i];
            // A timer removed by an earlier callback in this pass is skipped.
            if (!handlers.Contains(handler))
            {
                continue;
            }
            long t = handler.useFrame ? currFrame : now;
            if (t < handler.exeTime)
            {
                continue;
            }
            // Loops move forward by delay; if still behind, they restart from now instead of
            // firing repeatedly. E.g. delay 100, exeTime 1000, now 1350: 1100 is still behind, so
            // the next run is at 1450.
            if (handler.repeat)
            {
                handler.exeTime += handler.delay;
                if (handler.exeTime <= t)
                {
                    handler.exeTime = t + handler.delay;
                }
            }
            else
            {
                // One-shots leave the list before they run, so a callback can schedule itself
                // again.
                handlers.Remove(handler);
            }
            try
            {
                // A no-argument Handler is called directly; other delegates go through
                // DynamicInvoke with the stored args.
                if (handler.method is Handler)
                {
                    ((Handler)handler.method)();
                }
                else
                {
                    handler.method.DynamicInvoke(handler.args);
                }
            }
            catch (Exception e)
            {
                // DynamicInvoke wraps thrown exceptions in TargetInvocationException, so the inner
                // one is logged. Catching here keeps one failure from stopping the rest of the
                // pass.
                Exception inner = e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                OutLog.LogError(inner.Message, inner.StackTrace);
            }
        }
    }

    /// <summary>
    /// 延时 delay 毫秒执行一次
    /// </summary>
    public void DoOnce(int delay, Handler method, bool cover = true)
    {
        Create(false, false, delay, method, cover, null);
    }

    /// <summary>
    /// 每隔 delay 毫秒执行一次
    /// </summary>
    public void DoLoop(int delay, Handler method, bool cover = true)
    {
        Create(false, true, delay, method, cover, null);
    }

    /// <summary>
    /// 延时 delay 帧执行一次
    /// </summary>
    public void DoFrameOnce(int delay, Handler method, bool cover = true)
    {
        Create(true, false, delay, method, cover, null);
    }

    public void DoFrameOnce<T1>(int delay, Handler<T1> method, bool cover, T1 arg)
    {
        Create(true, false, delay, method, cover, new object[] { arg });
    }

    public void RemoveHandler(Handler method)
    {
        Remove(method);
    }

    public void RemoveHandler<T1>(Handler<T1> method)
    {
        Remove(method);
    }

    private void Create(bool useFrame, bool repeat, int delay, Delegate method, bool cover, object[] args)
    {
        if (method == null)
        {
            return;
        }
        if (cover)
        {
            // With cover, every earlier timer for this delegate is dropped, whatever its args or
            // kind.
            Remove(method);
        }
        TimerHandler handler = new TimerHandler();
        handler.useFrame = useFrame;
        handler.repeat = repeat;
        handler.delay = delay;
        // The due time is absolute; e.g. DoOnce(500) at time 2000 is due at 2500.
        handler.exeTime = delay + (useFrame ? currFrame : currentTime);
        handler.method = method;
        handler.args = args;
        handlers.Add(handler);
    }

    private void Remove(Delegate method)
    {
        // Delegate equality compares the target object and the method, so two separately created
        // delegates for one instance method match.
        handlers.RemoveAll(h => h.method.Equals(method));
    }
}
