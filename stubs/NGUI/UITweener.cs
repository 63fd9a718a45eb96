// Stand-in for NGUI's UITweener: moves a value from `from` to `to` over `duration` seconds of the
// frame clock (after `delay`), then disables itself and runs onFinished. It plays while enabled.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    // The tween whose onFinished delegates are running.
    public static UITweener current;

    public float delay;
    public float duration = 1f;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mFactor;
    bool mForward = true;
    bool mStarted;
    float mDelayLeft;

    protected virtual void Update()
    {
        float delta = RealTime.deltaTime;
        if (!mStarted)
        {
            // The first frame only starts the clock (and the delay).
            mStarted = true;
            mDelayLeft = delay;
            delta = 0f;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= delta;
            if (mDelayLeft > 0f) return;
            delta = -mDelayLeft;
            mDelayLeft = 0f;
        }

        float step = (duration > 0f) ? delta / duration : 1000f;
        mFactor += mForward ? step : -step;

        if (mForward ? mFactor >= 1f : mFactor <= 0f)
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            UITweener old = current;
            current = this;
            EventDelegate.Execute(onFinished);
            current = old;
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    public void Sample(float factor, bool isFinished)
    {
        OnUpdate(Mathf.Clamp01(factor), isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    public void PlayForward()
    {
        Play(true);
    }

    public void Play(bool forward)
    {
        mForward = forward;
        enabled = true;
    }

    // Puts the tween back at its start (from when playing forward, to when playing in reverse).
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mForward ? 0f : 1f;
        Sample(mFactor, false);
    }

    public void AddOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Add(onFinished, del);
    }

    // Gets or adds a tween of type T on go and starts it over duration seconds from its start.
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mForward = true;
        comp.mFactor = 0f;
        comp.duration = duration;
        comp.enabled = true;
        return comp;
    }
}
