/*
 * Extends UIEventListener with a long press. AddDelayPress replaces onPress and starts a one-shot
 * timer on each press; the timer reports true when it fires, and a release reports false only if
 * it had fired.
 */
using UnityEngine;

/// <summary>
/// 事件监听，增加长按：按住 delay 毫秒后回调 (go, true)，之后松开回调 (go, false)
/// </summary>
public class MyEventListener : UIEventListener
{
    private BoolDelegate onDelayPress;
    private int delayTime;
    private bool isDelayPressed;

    public static new MyEventListener Get(GameObject go)
    {
        MyEventListener listener = go.GetComponent<MyEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<MyEventListener>();
        }
        return listener;
    }

    public void AddDelayPress(BoolDelegate onDelayPress, int delay)
    {
        this.onDelayPress = onDelayPress;
        delayTime = delay;
        onPress = OnDelayPress;
    }

    private void OnDelayPress(GameObject go, bool pressed)
    {
        // Any pending timer is cancelled first, so a quick release or a new press never leaves a
        // stale long press to fire.
        TimerManager.instance.RemoveHandler(DelayPressTimeUp);
        if (pressed)
        {
            isDelayPressed = false;
            TimerManager.instance.DoOnce(delayTime, DelayPressTimeUp);
        }
        else if (isDelayPressed)
        {
            isDelayPressed = false;
            onDelayPress(gameObject, false);
        }
    }

    private void DelayPressTimeUp()
    {
        // The Unity null check skips the callback if the component was destroyed before the timer
        // fired.
        if (this)
        {
            isDelayPressed = true;
            onDelayPress(gameObject, true);
        }
    }
}
