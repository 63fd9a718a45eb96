// Stand-in for Unity's Object: name, destroy (end of frame or at once), Instantiate as a deep copy, Unity null semantics.
using System;

namespace UnityEngine
{
    public class Object
    {
        private static int s_NextId = 1;
        private string m_Name = "";
        private int m_InstanceId = s_NextId++;
        internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public override string ToString()
        {
            return m_Name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null && !(other is Object))
            {
                return false;
            }
            return this == o;
        }

        public override int GetHashCode()
        {
            return m_InstanceId;
        }

        // Unity null: a destroyed object compares equal to null and converts to false.
        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        // Instantiate of a plain asset (texture, material...): a shallow copy with its own identity.
        internal Object CloneShallow()
        {
            Object c = (Object)MemberwiseClone();
            c.m_InstanceId = s_NextId++;
            c.m_Destroyed = false;
            return c;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
            {
                return;
            }
            UnityHost.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyImmediate(obj, false);
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj))
            {
                return;
            }
            // allowDestroyingAssets is ignored, so template objects are destroyed too, whereas
            // Unity refuses to destroy an asset unless the flag is true.
            UnityHost.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (go != null)
            {
                // This marks the root of the object's tree and logs nothing, whereas Unity applies
                // DontDestroyOnLoad only to root objects and warns for the others.
                go.transform.root.gameObject.m_KeepOnLoad = true;
            }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)ObjectCloner.Clone(original, null, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)ObjectCloner.Clone(original, parent, worldPositionStays);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new System.Collections.Generic.List<Object>();
            foreach (GameObject root in UnityHost.Roots())
            {
                if (type.IsAssignableFrom(typeof(GameObject)))
                {
                    foreach (Transform t in root.GetComponentsInChildren<Transform>(false))
                    {
                        list.Add(t.gameObject);
                    }
                }
                else
                {
                    list.AddRange(root.GetComponentsInChildren(type, false));
                }
            }
            return list.ToArray();
        }
    }
}
