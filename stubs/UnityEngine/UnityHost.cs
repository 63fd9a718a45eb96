// Stand-in for the Unity player loop: the host API that the Player and the tests drive (frames, scenes, input).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class UnityHost
    {
        public static float FrameTime = 1f / 30f;
        public static string PersistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");

        private static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<Object, double>> s_DestroyQueue = new List<KeyValuePair<Object, double>>();
        private static long s_NextOrder;
        private static string s_ActiveScene = "";
        private static string s_PendingScene;
        private static bool s_InFrame;
        private static bool s_MousePending;
        internal static bool s_Quit;

        public static void RegisterScene(string name, Action build)
        {
            s_Scenes[name] = build;
        }

        // SceneManager.LoadScene / Application.LoadLevel: at the end of the current frame, or at once outside a frame.
        public static void LoadScene(string name)
        {
            if (s_InFrame)
            {
                s_PendingScene = name;
            }
            else
            {
                // Outside a frame the scene is built at once, inside this call; Unity's
                // SceneManager.LoadScene never completes within the call but in the next frame.
                DoLoadScene(name);
            }
        }

        public static string ActiveScene
        {
            get { return s_ActiveScene; }
        }

        public static bool QuitRequested
        {
            get { return s_Quit; }
        }

        public static void PressMouse()
        {
            s_MousePending = true;
        }

        public static List<GameObject> Roots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in s_Objects)
            {
                if (!go.m_Destroyed && !go.m_IsAsset && ReferenceEquals(go.transform.m_Parent, null))
                {
                    roots.Add(go);
                }
            }
            return roots;
        }

        public static void RunSeconds(float seconds)
        {
            // Counted on the unscaled clock, so a timeScale of 0 cannot stall it (same as game time at timeScale 1).
            double end = Time.s_Realtime + seconds - 1e-5;
            do
            {
                RunFrame();
            }
            while (Time.s_Realtime < end);
        }

        public static void RunFrame()
        {
            s_InFrame = true;
            try
            {
                Time.Advance(FrameTime);
                Input.s_MouseDown = s_MousePending;
                s_MousePending = false;

                // Only Start, Update, coroutines and LateUpdate run here; unlike Unity's loop,
                // FixedUpdate is never called.
                MonoBehaviour[] list = s_Behaviours.ToArray();
                foreach (MonoBehaviour mb in list)
                {
                    if (!mb.m_Destroyed && mb.m_Awoken && mb.isActiveAndEnabled)
                    {
                        if (!mb.m_Started)
                        {
                            mb.m_Started = true;
                            mb.CallMessage("Start", null);
                        }
                        if (!mb.m_Destroyed && mb.isActiveAndEnabled)
                        {
                            mb.CallMessage("Update", null);
                        }
                    }
                }

                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                {
                    foreach (Coroutine co in mb.m_Coroutines.ToArray())
                    {
                        if (!co.m_Done && !mb.m_Destroyed && co.Ready)
                        {
                            co.Step();
                        }
                    }
                }

                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                {
                    if (!mb.m_Destroyed && mb.m_Started && mb.isActiveAndEnabled)
                    {
                        mb.CallMessage("LateUpdate", null);
                    }
                }

                ProcessDestroyQueue();

                if (s_PendingScene != null)
                {
                    string scene = s_PendingScene;
                    s_PendingScene = null;
                    DoLoadScene(scene);
                }
            }
            finally
            {
                Input.s_MouseDown = false;
                s_InFrame = false;
            }
        }

        private static void DoLoadScene(string name)
        {
            foreach (GameObject root in Roots())
            {
                if (!root.m_KeepOnLoad)
                {
                    DestroyNow(root);
                }
            }
            s_ActiveScene = name;
            Action build;
            // A name that was never registered still destroys the current roots and becomes the
            // active scene, where Unity logs an error and keeps the loaded scene.
            if (s_Scenes.TryGetValue(name, out build) && build != null)
            {
                build();
            }
        }

        internal static long Register(GameObject go)
        {
            s_Objects.Add(go);
            return s_NextOrder++;
        }

        internal static void RegisterBehaviour(MonoBehaviour mb)
        {
            s_Behaviours.Add(mb);
        }

        // Awake/OnEnable/OnDisable for every behaviour under t after its active state may have changed.
        internal static void RefreshTree(Transform t)
        {
            foreach (Component c in t.m_GameObject.m_Components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    ((MonoBehaviour)c).Refresh();
                }
            }
            foreach (Transform child in t.m_Children.ToArray())
            {
                RefreshTree(child);
            }
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + delay));
        }

        private static void ProcessDestroyQueue()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (KeyValuePair<Object, double> e in s_DestroyQueue.ToArray())
                {
                    if (e.Value <= Time.s_Time + 1e-5)
                    {
                        s_DestroyQueue.Remove(e);
                        DestroyNow(e.Key);
                        any = true;
                    }
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                List<GameObject> tree = new List<GameObject>();
                CollectTree(go.transform, tree);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.m_Components.ToArray())
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if (mb != null && mb.m_OnEnableCalled)
                        {
                            mb.m_OnEnableCalled = false;
                            mb.CallMessage("OnDisable", null);
                        }
                    }
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.m_Components.ToArray())
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if (mb != null && mb.m_Awoken && !mb.m_Destroyed)
                        {
                            mb.CallMessage("OnDestroy", null);
                        }
                    }
                }
                Transform parent = go.transform.m_Parent;
                if (!ReferenceEquals(parent, null))
                {
                    parent.m_Children.Remove(go.transform);
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.m_Components)
                    {
                        Forget(c);
                    }
                    g.m_Destroyed = true;
                    s_Objects.Remove(g);
                }
                return;
            }
            Component comp = obj as Component;
            if (comp is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed.");
                return;
            }
            if (comp != null)
            {
                MonoBehaviour mb = comp as MonoBehaviour;
                if (mb != null && mb.m_OnEnableCalled)
                {
                    mb.m_OnEnableCalled = false;
                    mb.CallMessage("OnDisable", null);
                }
                if (mb != null && mb.m_Awoken)
                {
                    mb.CallMessage("OnDestroy", null);
                }
                if (comp.m_GameObject != null)
                {
                    comp.m_GameObject.m_Components.Remove(comp);
                }
                Forget(comp);
                return;
            }
            obj.m_Destroyed = true;
        }

        private static void Forget(Component c)
        {
            c.m_Destroyed = true;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                mb.StopAllCoroutines();
                s_Behaviours.Remove(mb);
            }
        }

        private static void CollectTree(Transform t, List<GameObject> list)
        {
            list.Add(t.m_GameObject);
            foreach (Transform c in t.m_Children)
            {
                CollectTree(c, list);
            }
        }
    }
}
