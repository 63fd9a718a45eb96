// Stand-in for NGUI's UIInput: a text field. The typed text is its value; the label under it shows it.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    // The input whose onChange delegates are running.
    public static UIInput current;

    // The label showing the text (found among the children when not set).
    public UILabel label;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    string mValue = "";

    void Awake()
    {
        if (label == null) label = GetComponentInChildren<UILabel>();
    }

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (mValue == value) return;
            mValue = value;
            if (label == null) label = GetComponentInChildren<UILabel>();
            if (label != null) label.text = mValue;
            UIInput old = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = old;
        }
    }
}
