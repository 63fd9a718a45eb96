// Stand-in for Unity's GameObject: a node holding components (Transform first), active state, layer, tag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;        // a Resources template: never active in the scene, never updated
        internal bool m_KeepOnLoad;     // DontDestroyOnLoad
        internal readonly long m_Order;
        private Transform m_Transform;

        /// <summary>
        /// Any int is accepted here, whereas Unity logs an error when layer is set outside the
        /// range 0 to 31.
        /// </summary>
        public int layer;
        /// <summary>
        /// Any string is accepted here, whereas Unity throws when tag is set to a name that is not
        /// in the project's tag list.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool inactive)
        {
            this.name = name;
            m_ActiveSelf = !inactive;
            m_Order = UnityHost.Register(this);
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    GameObject go = t.m_GameObject;
                    if (!go.m_ActiveSelf || go.m_IsAsset || go.m_Destroyed)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        // Active up to the top of its tree, not counting that the tree is a template.
        internal bool ActiveIgnoringAsset
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            m_ActiveSelf = value;
            UnityHost.RefreshTree(m_Transform);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return m_Transform;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            AttachComponent(c);
            if (c is MonoBehaviour)
            {
                ((MonoBehaviour)c).Refresh();
            }
            return c;
        }

        internal void AttachComponent(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour)
            {
                UnityHost.RegisterBehaviour((MonoBehaviour)c);
            }
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component[] all = GetComponentsInChildren(type, includeInactive);
            return all.Length > 0 ? all[0] : null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
        }

        // Depth first, this object first; inactive objects only when includeInactive.
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            if (includeInactive || ActiveIgnoringAsset)
            {
                CollectInChildren(m_Transform, type, includeInactive, list);
            }
            return list.ToArray();
        }

        private static void CollectInChildren(Transform t, Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !t.m_GameObject.m_ActiveSelf)
            {
                return;
            }
            foreach (Component c in t.m_GameObject.m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                {
                    list.Add(c);
                }
            }
            foreach (Transform child in t.m_Children.ToArray())
            {
                CollectInChildren(child, type, includeInactive, list);
            }
        }

        /// <summary>
        /// The options argument is never read, and nothing is logged when no behaviour has the
        /// method, so this matches Unity only for DontRequireReceiver.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (Component c in m_Components.ToArray())
            {
                if (c is MonoBehaviour && !c.m_Destroyed)
                {
                    ((MonoBehaviour)c).CallMessage(methodName, value);
                }
            }
        }

        // Find by name (or by path "a/b") among the active objects of the scene.
        public static GameObject Find(string name)
        {
            string path = name.StartsWith("/") ? name.Substring(1) : name;
            string first = path, rest = null;
            int slash = path.IndexOf('/');
            if (slash >= 0)
            {
                first = path.Substring(0, slash);
                rest = path.Substring(slash + 1);
            }
            foreach (GameObject root in UnityHost.Roots())
            {
                if (!root.activeInHierarchy)
                {
                    continue;
                }
                if (rest != null || name.StartsWith("/"))
                {
                    if (root.name != first)
                    {
                        continue;
                    }
                    Transform t = rest == null ? root.transform : root.transform.Find(rest);
                    if (t != null && t.gameObject.activeInHierarchy)
                    {
                        return t.gameObject;
                    }
                    continue;
                }
                GameObject found = FindActive(root.transform, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static GameObject FindActive(Transform t, string name)
        {
            if (!t.m_GameObject.m_ActiveSelf)
            {
                return null;
            }
            if (t.m_GameObject.name == name)
            {
                return t.m_GameObject;
            }
            foreach (Transform c in t.m_Children)
            {
                GameObject found = FindActive(c, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Only DontRequireReceiver is defined in this stub; Unity also has RequireReceiver, with value
    /// 0.
    /// </summary>
    public enum SendMessageOptions
    {
        DontRequireReceiver = 1,
    }
}
