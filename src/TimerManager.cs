/*
 * Timer manager whose clock is RealTime.time in whole milliseconds. Every instance, and every
 * TimerScaleManager, adds itself to the shared static timerList on construction, and RemoveTimer
 * takes one out. The explicit IAnimatable.AdvanceTime forwards to the inherited AdvanceTime.
 */
using System.Collections.Generic;

public class TimerManager : TimerBaseManager<TimerManager>, IAnimatable
{
    public static long serviceTime;
    public static List<IAnimatable> timerList = new List<IAnimatable>();
    override public long currentTime
    {
        get
        {
            // Seconds are scaled and truncated, so 1.2345 s becomes 1234.
            return (long)(RealTime.time * 1000);
        }
    }

    void IAnimatable.AdvanceTime()
    {
        AdvanceTime();
    }

    public static void RemoveTimer(IAnimatable timerMgr)
    {
        timerList.Remove(timerMgr);
    }

    public TimerManager()
    {
        timerList.Add(this);
    }
}
