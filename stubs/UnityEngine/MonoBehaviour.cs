// Stand-in for Unity's MonoBehaviour: lifecycle messages found by reflection and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Started;
        internal bool m_OnEnableCalled;
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();

        // Awake when the object is first active in the scene, then OnEnable/OnDisable as its state changes.
        internal void Refresh()
        {
            if (m_Destroyed || m_GameObject == null)
            {
                return;
            }
            bool active = m_GameObject.activeInHierarchy;
            if (active && !m_Awoken)
            {
                m_Awoken = true;
                CallMessage("Awake", null);
                if (m_Destroyed)
                {
                    return;
                }
            }
            bool on = active && enabled;
            if (on && !m_OnEnableCalled)
            {
                m_OnEnableCalled = true;
                CallMessage("OnEnable", null);
            }
            else if (!on && m_OnEnableCalled)
            {
                m_OnEnableCalled = false;
                CallMessage("OnDisable", null);
            }
            if (!active)
            {
                StopAllCoroutines();
            }
        }

        internal object CallMessage(string method, object arg)
        {
            MethodInfo m = FindMessage(GetType(), method, arg != null);
            if (m == null && arg != null)
            {
                m = FindMessage(GetType(), method, false);
                arg = null;
            }
            if (m == null)
            {
                return null;
            }
            try
            {
                object r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
                // Any message returning an IEnumerator, Awake included, runs as a coroutine here;
                // Unity runs Start this way but not Awake.
                if (r is IEnumerator)
                {
                    StartCoroutine((IEnumerator)r);
                }
                return r;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return null;
        }

        private static readonly Dictionary<(Type, string, bool), MethodInfo> s_Messages = new Dictionary<(Type, string, bool), MethodInfo>();

        internal static MethodInfo FindMessage(Type type, string method, bool withArg)
        {
            (Type, string, bool) key = (type, method, withArg);
            MethodInfo found;
            if (s_Messages.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == method && m.GetParameters().Length == (withArg ? 1 : 0) && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            s_Messages[key] = found;
            return found;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            m_Coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in m_Coroutines.ToArray())
            {
                if (ReferenceEquals(co.m_Routine, routine))
                {
                    co.Stop();
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in m_Coroutines.ToArray())
            {
                co.Stop();
            }
        }
    }
}
