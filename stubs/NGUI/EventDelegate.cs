// Stand-in for NGUI's EventDelegate: a callback held in the lists that widgets run on their events
// (UIToggle.onChange, UIButton.onClick, UITweener.onFinished ...).
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    // Removed from its list after it has run once.
    public bool oneShot;

    Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    // Runs every delegate of the list (a copy of it, so callbacks may change the list).
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        List<EventDelegate> copy = new List<EventDelegate>(list);
        for (int i = 0; i < copy.Count; ++i)
        {
            EventDelegate del = copy[i];
            if (del == null) continue;
            del.Execute();
            if (del.oneShot) list.Remove(del);
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    // A callback already in the list is not added twice.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate existing = list[i];
            if (existing != null && existing.mCallback == callback) return existing;
        }
        EventDelegate del = new EventDelegate(callback);
        del.oneShot = oneShot;
        list.Add(del);
        return del;
    }
}
