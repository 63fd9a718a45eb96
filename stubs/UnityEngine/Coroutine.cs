// Stand-in for Unity's Coroutine: an IEnumerator stack that the frame loop steps when what it yielded is ready.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        private object m_Wait;
        private int m_WaitFrame;
        private double m_WaitUntil;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_Stack.Push(routine);
        }

        internal void Stop()
        {
            m_Done = true;
            m_Owner.m_Coroutines.Remove(this);
        }

        // True when what the routine last yielded lets it go on.
        internal bool Ready
        {
            get
            {
                if (Time.frameCount <= m_WaitFrame)
                {
                    return false;
                }
                object w = m_Wait;
                if (w is WaitForSeconds)
                {
                    return Time.s_Time + 1e-5 >= m_WaitUntil;
                }
                if (w is WWW)
                {
                    return ((WWW)w).isDone;
                }
                if (w is Coroutine)
                {
                    return ((Coroutine)w).m_Done;
                }
                if (w is AsyncOperation)
                {
                    return ((AsyncOperation)w).isDone;
                }
                // Anything else, null included, resumes on the next frame; Unity instead resumes
                // WaitForEndOfFrame late in the same frame.
                return true;
            }
        }

        // Runs the routine until its next yield.
        internal void Step()
        {
            while (!m_Done)
            {
                if (m_Stack.Count == 0)
                {
                    Stop();
                    return;
                }
                IEnumerator top = m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (m_Done)
                {
                    return;
                }
                if (!moved)
                {
                    m_Stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    m_Stack.Push((IEnumerator)y);
                    continue;
                }
                m_Wait = y;
                m_WaitFrame = Time.frameCount;
                if (y is WaitForSeconds)
                {
                    m_WaitUntil = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
                }
                return;
            }
        }
    }
}
