/// <summary>
/// Timer manager clocked by Unity's Time.time in milliseconds, so it follows time scale; each
/// instance registers in TimerManager.timerList.
/// </summary>
public class TimerScaleManager : TimerBaseManager<TimerScaleManager>, IAnimatable
{
    override public long currentTime
    {
        get
        {
            return (long)(UnityEngine.Time.time * 1000);
        }
    }

    void IAnimatable.AdvanceTime()
    {
        AdvanceTime();
    }


    public TimerScaleManager()
    {
        TimerManager.timerList.Add(this);
    }
}
