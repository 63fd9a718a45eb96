// Stand-in for Unity's Instantiate copy: clones a GameObject tree with its components, copying their fields by
// reflection and pointing references into the copied tree at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class ObjectCloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject;
            if (source == null && original is Component)
            {
                source = ((Component)original).gameObject;
            }
            if (source == null)
            {
                Object copy = original.CloneShallow();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, map, true);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
                }
            }
            clone.name = source.name + "(Clone)";
            if (parent != null)
            {
                clone.transform.SetParent(parent, worldPositionStays);
            }
            else
            {
                clone.transform.localPosition = source.transform.position;
                clone.transform.localRotation = source.transform.rotation;
            }
            clone.m_ActiveSelf = source.m_ActiveSelf;
            UnityHost.RefreshTree(clone.transform);
            return map[original];
        }

        // Builds the copy inactive (root) so no behaviour wakes before its fields are copied.
        private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, bool isRoot)
        {
            GameObject go = new GameObject(src.name, true);
            if (!isRoot)
            {
                go.m_ActiveSelf = src.m_ActiveSelf;
            }
            go.layer = src.layer;
            go.tag = src.tag;
            map[src] = go;
            Transform st = src.transform, t = go.transform;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            map[st] = t;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                {
                    continue;
                }
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.AttachComponent(nc);
                if (c is Behaviour)
                {
                    ((Behaviour)nc).enabled = ((Behaviour)c).enabled;
                }
                map[c] = nc;
            }
            foreach (Transform child in st.m_Children)
            {
                GameObject cc = CloneTree(child.gameObject, map, false);
                cc.transform.m_Parent = t;
                t.m_Children.Add(cc.transform);
            }
            return go;
        }

        private static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();

        // Instance fields declared below the engine's base classes (public and private).
        private static List<FieldInfo> FieldsOf(Type type)
        {
            List<FieldInfo> list;
            if (s_Fields.TryGetValue(type, out list))
            {
                return list;
            }
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                // Private fields are copied even without SerializeField, and readonly fields are
                // copied too, whereas Unity's Instantiate copies only public or SerializeField
                // fields and leaves the rest as the new object's initializers set them.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        list.Add(f);
                    }
                }
            }
            s_Fields[type] = list;
            return list;
        }

        private static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in FieldsOf(type))
            {
                object v = f.GetValue(from);
                bool keep;
                object nv = CopyValue(v, map, 0, out keep);
                if (!keep)
                {
                    f.SetValue(to, nv);
                }
            }
        }

        // keep = true: leave the field as the new object's constructor made it (like Unity for unserialized types).
        private static object CopyValue(object v, Dictionary<Object, Object> map, int depth, out bool keep)
        {
            keep = false;
            // A null field stays null here, whereas Unity fills a null field of a Serializable
            // class type with a new instance.
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum)
            {
                return v;
            }
            Object uo = v as Object;
            if (!ReferenceEquals(uo, null))
            {
                Object mapped;
                return map.TryGetValue(uo, out mapped) ? mapped : uo;
            }
            Type type = v.GetType();
            // Any struct is copied as is, whereas Unity copies only built-in and Serializable
            // structs.
            if (type.IsValueType)
            {
                return v;
            }
            if (depth > 8)
            {
                keep = true;
                return null;
            }
            if (type.IsArray)
            {
                Array src = (Array)v;
                Array arr = Array.CreateInstance(type.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    bool k;
                    arr.SetValue(CopyValue(src.GetValue(i), map, depth + 1, out k), i);
                }
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)v)
                {
                    bool k;
                    list.Add(CopyValue(item, map, depth + 1, out k));
                }
                return list;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !typeof(IEnumerable).IsAssignableFrom(type))
            {
                object copy = NewInstance(type);
                foreach (FieldInfo f in FieldsOf(type))
                {
                    bool k;
                    object nv = CopyValue(f.GetValue(v), map, depth + 1, out k);
                    f.SetValue(copy, k ? f.GetValue(v) : nv);
                }
                return copy;
            }
            keep = true;
            return null;
        }

        private static object NewInstance(Type type)
        {
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return ctor != null ? ctor.Invoke(null) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        }
    }
}
