// Stand-in for Unity's prefab assets: builds a template tree from a view file, one line per object:
// `path/from/root Type1 Type2 Type.field=value` (first line: the root's name; `#` starts a comment; "..." quotes;
// `GameObject.active=false` makes the object start inactive).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    internal static class PrefabLoader
    {
        internal static GameObject Load(string file, string assetPath)
        {
            GameObject root = null;
            int lineNo = 0;
            foreach (string raw in File.ReadAllLines(file))
            {
                lineNo++;
                List<string> tokens = Tokenize(raw);
                if (tokens.Count == 0)
                {
                    continue;
                }
                GameObject go;
                if (root == null)
                {
                    root = new GameObject(tokens[0].Trim('/'), false);
                    root.m_IsAsset = true;
                    go = root;
                }
                else
                {
                    go = Walk(root, tokens[0]);
                }
                for (int i = 1; i < tokens.Count; i++)
                {
                    string tok = tokens[i];
                    int eq = tok.IndexOf('=');
                    if (eq < 0)
                    {
                        Type t = FindType(tok);
                        if (t == null)
                        {
                            Debug.LogError(file + ":" + lineNo + ": unknown component type " + tok);
                            continue;
                        }
                        go.AddComponent(t);
                        continue;
                    }
                    string lhs = tok.Substring(0, eq), value = tok.Substring(eq + 1);
                    if (lhs == "GameObject.active")
                    {
                        go.SetActive(value == "true");
                        continue;
                    }
                    int dot = lhs.LastIndexOf('.');
                    Type ct = dot > 0 ? FindType(lhs.Substring(0, dot)) : null;
                    Component comp = ct != null ? go.GetComponent(ct) : null;
                    if (comp == null)
                    {
                        Debug.LogError(file + ":" + lineNo + ": no component for " + lhs);
                        continue;
                    }
                    SetMember(comp, lhs.Substring(dot + 1), value);
                }
            }
            if (root == null)
            {
                root = new GameObject(Path.GetFileName(assetPath), false);
                root.m_IsAsset = true;
            }
            return root;
        }

        // The object at a path below the root (a leading root name is allowed), made with its parents as needed.
        private static GameObject Walk(GameObject root, string path)
        {
            string[] parts = path.Trim('/').Split('/');
            int start = parts.Length > 1 && parts[0] == root.name && root.transform.Find(parts[0]) == null ? 1 : 0;
            Transform t = root.transform;
            for (int i = start; i < parts.Length; i++)
            {
                Transform next = t.Find(parts[i]);
                if (next == null)
                {
                    GameObject child = new GameObject(parts[i], false);
                    child.transform.SetParent(t, false);
                    next = child.transform;
                }
                t = next;
            }
            return t.gameObject;
        }

        private static List<string> Tokenize(string line)
        {
            List<string> tokens = new List<string>();
            StringBuilder cur = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    any = true;
                }
                else if (c == '#' && !quoted)
                {
                    break;
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (any)
                    {
                        tokens.Add(cur.ToString());
                        cur.Clear();
                        any = false;
                    }
                }
                else
                {
                    cur.Append(c);
                    any = true;
                }
            }
            if (any)
            {
                tokens.Add(cur.ToString());
            }
            return tokens;
        }

        private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        // A component type by full or short name, in any loaded assembly (and the ones they reference).
        internal static Type FindType(string name)
        {
            Type found;
            if (s_Types.TryGetValue(name, out found))
            {
                return found;
            }
            found = Search(name);
            if (found == null)
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    foreach (AssemblyName r in a.GetReferencedAssemblies())
                    {
                        try
                        {
                            Assembly.Load(r);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                found = Search(name);
            }
            if (found != null)
            {
                s_Types[name] = found;
            }
            return found;
        }

        private static Type Search(string name)
        {
            Type byShortName = null;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = a.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    if (t == null || !typeof(Component).IsAssignableFrom(t))
                    {
                        continue;
                    }
                    if (t.FullName == name)
                    {
                        return t;
                    }
                    if (t.Name == name && byShortName == null)
                    {
                        byShortName = t;
                    }
                }
            }
            return byShortName;
        }

        private static void SetMember(Component comp, string member, string value)
        {
            Type t = comp.GetType();
            BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy;
            // Only public fields and writable public properties can be set; a Unity prefab stores
            // public and [SerializeField] private fields and no properties.
            FieldInfo f = t.GetField(member, flags);
            if (f != null)
            {
                f.SetValue(comp, Convert(value, f.FieldType));
                return;
            }
            PropertyInfo p = t.GetProperty(member, flags);
            if (p != null && p.CanWrite)
            {
                p.SetValue(comp, Convert(value, p.PropertyType));
                return;
            }
            Debug.LogError("prefab: " + t.Name + " has no public field " + member);
        }

        private static object Convert(string value, Type type)
        {
            if (type == typeof(string))
            {
                return value;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, value, true);
            }
            // Besides strings and enums, only values ChangeType makes from text, such as numbers
            // and bool, can be set; a Unity prefab can also hold vectors, colors and object
            // references, which this cannot set.
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
