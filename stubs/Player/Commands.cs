// Stand-in for the player's screen and input: prints the active UI tree and turns typed commands into
// clicks, presses, releases, drags, typed text, waits, opened views and server pushes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using StandIn.Server;
using UnityEngine;

namespace StandIn.Player
{
    /// <summary>
    /// Execute takes one command line, splits off the first word and dispatches on it. A failing
    /// command only prints its error, and wait returns its seconds to the caller. Find and Screen
    /// walk every root depth-first and skip inactive objects along with their children. Find keeps
    /// the last object whose path matches.
    /// </summary>
    public class Commands
    {
        readonly StandInServers servers;
        public bool Quit;

        public Commands(StandInServers servers)
        {
            this.servers = servers;
        }

        /// <summary>Runs one command line; returns the seconds to keep running frames before the next.</summary>
        public double Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                return 0;
            Console.WriteLine("> " + line);
            string[] parts = line.Split(' ', 2);
            string rest = parts.Length > 1 ? parts[1].Trim() : "";
            try
            {
                switch (parts[0])
                {
                    case "show": Console.Write(Screen()); break;
                    case "click": Click(rest); break;
                    case "press": Press(rest, true); break;
                    case "release": Press(rest, false); break;
                    case "drag": Drag(rest); break;
                    case "type": Type(rest); break;
                    case "wait": return double.Parse(rest, CultureInfo.InvariantCulture);
                    case "open": Open(rest); break;
                    case "push": Push(rest); break;
                    case "quit": Quit = true; break;
                    default: Console.WriteLine("unknown command: " + parts[0]); break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("command failed: " + e.Message);
            }
            return 0;
        }

        static void Click(string path)
        {
            GameObject go = null;
            if (path.Length > 0 && (go = Found(path)) == null)
                return;
            UICamera.Click(go);
        }

        static void Press(string path, bool pressed)
        {
            GameObject go = Found(path);
            if (go != null)
                UICamera.Press(go, pressed);
        }

        static void Drag(string rest)
        {
            string[] parts = rest.Split(' ');
            GameObject go = Found(parts[0]);
            if (go != null)
                UICamera.Drag(go, new Vector2(float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture)));
        }

        static void Type(string rest)
        {
            string[] parts = rest.Split(' ', 2);
            GameObject go = Find(parts[0]);
            UIInput input = go != null ? go.GetComponent<UIInput>() : null;
            if (input == null)
                Console.WriteLine("no active input ends with " + parts[0]);
            else
                input.value = parts.Length > 1 ? parts[1] : "";
        }

        static void Open(string id)
        {
            var panel = (UIFramework.EPanelID)Enum.Parse(typeof(UIFramework.EPanelID), id);
            MessageCenter.PostMessage(EMessage.Open_View, panel);
        }

        void Push(string rest)
        {
            string[] parts = rest.Split(' ', 3);
            servers.Push(int.Parse(parts[0]), int.Parse(parts[1]), parts.Length > 2 ? parts[2] : "{}");
        }

        /// <summary>Find(path), saying so when there is none.</summary>
        static GameObject Found(string path)
        {
            GameObject go = Find(path);
            if (go == null)
                Console.WriteLine("no active object ends with " + path);
            return go;
        }

        /// <summary>The active object whose full path ends with path; the last drawn one when several do.</summary>
        public static GameObject Find(string path)
        {
            GameObject found = null;
            Walk((go, full) =>
            {
                if (full == path || full.EndsWith("/" + path))
                    found = go;
            });
            return found;
        }

        /// <summary>The active tree, one object per line: its full path and its widget state.</summary>
        public static string Screen()
        {
            var sb = new StringBuilder();
            Walk((go, full) => sb.Append(full).Append(State(go)).Append('\n'));
            return sb.ToString();
        }

        static void Walk(Action<GameObject, string> visit)
        {
            foreach (GameObject root in UnityHost.Roots())
                Walk(root.transform, root.name, visit);
        }

        static void Walk(Transform t, string full, Action<GameObject, string> visit)
        {
            if (!t.gameObject.activeSelf)
                return;
            visit(t.gameObject, full);
            for (int i = 0; i < t.childCount; i++)
                Walk(t.GetChild(i), full + "/" + t.GetChild(i).name, visit);
        }

        static string State(GameObject go)
        {
            var parts = new List<string>();
            UILabel label = go.GetComponent<UILabel>();
            if (label != null) parts.Add("label=\"" + label.text + "\"");
            UISprite sprite = go.GetComponent<UISprite>();
            if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) parts.Add("sprite=" + sprite.spriteName);
            UITexture texture = go.GetComponent<UITexture>();
            if (texture != null && texture.mainTexture != null) parts.Add("texture=" + texture.mainTexture.name);
            UIInput input = go.GetComponent<UIInput>();
            if (input != null) parts.Add("input=\"" + input.value + "\"");
            UIToggle toggle = go.GetComponent<UIToggle>();
            if (toggle != null) parts.Add("toggle=" + toggle.value);
            UISlider slider = go.GetComponent<UISlider>();
            if (slider != null) parts.Add("slider=" + slider.value.ToString("0.##", CultureInfo.InvariantCulture));
            UIButton button = go.GetComponent<UIButton>();
            if (button != null && !button.isEnabled) parts.Add("disabled");
            if (!go.transform.localRotation.Equals(Quaternion.identity)) parts.Add("rotation=" + go.transform.localRotation);
            return parts.Count == 0 ? "" : "  [" + string.Join(", ", parts) + "]";
        }
    }
}
