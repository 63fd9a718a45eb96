// Stand-in for NGUI's UIButton: runs its onClick delegates when clicked while enabled.
// isEnabled also switches the collider on the same object, as a disabled button takes no clicks.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
    // The button whose onClick delegates are running.
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            Collider col = GetComponent<Collider>();
            if (col != null) col.enabled = value;
            else enabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    // What a click does (UICamera.Click).
    internal void HandleClick()
    {
        if (!isEnabled) return;
        UIButton old = current;
        current = this;
        EventDelegate.Execute(onClick);
        current = old;
    }
}
