// Stand-in for NGUI's UIProgressBar: a value from 0 to 1 with onChange delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    // The bar whose onChange delegates are running.
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            UIProgressBar old = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = old;
        }
    }
}
