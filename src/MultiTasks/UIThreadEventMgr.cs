/*
 * Lets any thread hand work to the UI thread. Actions are queued under a lock, and Update, running
 * on the UI thread, takes a snapshot of the queue and runs each action, logging exceptions so one
 * failure does not stop the others. RunNonUITask runs work on the thread pool and then queues
 * onDone with the outcome, so onDone always runs on the UI thread during a later Update.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace MultiTasks
{
    /// <summary>
    /// UI 线程事件队列：其他线程把要在 UI 线程执行的动作排进来，Engine 每帧调用 Update 执行。
    /// </summary>
    public static class UIThreadEventMgr
    {
        /// <summary>
        /// Stays -1 until Init, so isInUIThread returns false on every thread before then.
        /// </summary>
        private static int uiThreadId = -1;
        private static readonly Queue<Action> actions = new Queue<Action>();

        /// <summary>
        /// 记录当前线程为 UI 线程（Engine 启动时调用）。
        /// </summary>
        public static void Init()
        {
            uiThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        public static bool isInUIThread()
        {
            return Thread.CurrentThread.ManagedThreadId == uiThreadId;
        }

        /// <summary>
        /// 排入一个在 UI 线程执行的动作。
        /// </summary>
        public static void SignalUIThread(Action action)
        {
            lock (actions)
            {
                actions.Enqueue(action);
            }
        }

        /// <summary>
        /// 在工作线程执行 work，完成后在 UI 线程调用 onDone：成功为 Nothing，异常为 Just(异常)。
        /// </summary>
        public static void RunNonUITask(Action work, Action<FP.Maybe<Exception>> onDone)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                FP.Maybe<Exception> result = FP.Maybe.Nothing<Exception>();
                try
                {
                    work();
                }
                catch (Exception e)
                {
                    result = FP.Maybe.Create(e);
                }
                SignalUIThread(() => onDone(result));
            });
        }

        /// <summary>
        /// 执行已排入的动作（Engine 每帧在 UI 线程调用）。
        /// </summary>
        public static void Update()
        {
            Action[] pending;
            lock (actions)
            {
                // Taking the whole queue keeps the lock short, and actions queued by these actions
                // run on the next Update.
                pending = actions.ToArray();
                actions.Clear();
            }
            for (int i = 0; i < pending.Length; i++)
            {
                try
                {
                    pending[i]();
                }
                catch (Exception e)
                {
                    GameDebug.LogException(e);
                }
            }
        }
    }
}
