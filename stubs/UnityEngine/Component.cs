// Stand-in for Unity's Component: a part of a GameObject; forwards lookups to its GameObject.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject != null ? m_GameObject.transform : null; }
        }

        public override string name
        {
            get { return m_GameObject != null ? m_GameObject.name : base.name; }
            set
            {
                if (m_GameObject != null)
                {
                    m_GameObject.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_GameObject.GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return m_GameObject.GetComponentInChildren<T>(includeInactive);
        }
    }
}
