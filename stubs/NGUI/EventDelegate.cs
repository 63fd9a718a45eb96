// Stand-in for NGUI's EventDelegate: a callback held in the lists that widgets run on their events
// (UIToggle.onChange, UIButton.onClick, UITweener.onFinished ...).
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    // Removed from its list after it has run once.
    public bool oneShot;

    Callback mCallback;

    public EventDelegate()
    {
    }

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public bool isValid
    {
        get { return mCallback != null; }
    }

    public void Set(Callback call)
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

    // Replaces the whole list with this one callback.
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        list.Clear();
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null) return;
        list.Clear();
        list.Add(del);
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

    public static void Add(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null || del == null) return;
        if (!list.Contains(del)) list.Add(del);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate del = list[i];
            if (del != null && del.mCallback == callback)
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    public static bool Remove(List<EventDelegate> list, EventDelegate del)
    {
        return list != null && list.Remove(del);
    }
}
