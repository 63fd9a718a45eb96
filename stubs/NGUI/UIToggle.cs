// Stand-in for NGUI's UIToggle: a check box; toggles sharing a non-zero group work as radio buttons.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    // Every enabled toggle, for the groups.
    public static List<UIToggle> list = new List<UIToggle>();

    // The toggle whose onChange delegates are running.
    public static UIToggle current;

    // Toggles with the same non-zero group: switching one on switches the others off.
    public int group;

    // Whether a click may switch off the only active toggle of a group.
    public bool optionCanBeNone;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive;

    void OnEnable()
    {
        list.Add(this);
    }

    void OnDisable()
    {
        list.Remove(this);
    }

    public bool value
    {
        get { return mIsActive; }
        set { Set(value); }
    }

    void Set(bool state)
    {
        if (mIsActive == state) return;
        mIsActive = state;
        if (state && group != 0)
        {
            foreach (UIToggle other in list.ToArray())
            {
                if (other != this && other.group == group) other.Set(false);
            }
        }
        UIToggle old = current;
        current = this;
        EventDelegate.Execute(onChange);
        current = old;
    }

    // What a click does (UICamera.Click).
    internal void HandleClick()
    {
        if (!enabled) return;
        if (mIsActive && group != 0 && !optionCanBeNone) return;
        value = !mIsActive;
    }
}
