/*
 * Does for the scene-loading panel what UILoadingLogic does for the general one, listening to
 * Loading_Map_Set_Value instead. SetValue is subscribed through the panel's observer hooks, and a
 * static method forwards progress values through the UI thread.
 */
using System;

public class UILoadingSceneLogic : UIBaseLogic<UiLoadingScenePanel>
{
    public UILoadingSceneLogic() : base()
    {
        // Keeps the last constructed instance for the static method; without one, the queued
        // update dereferences null.
        instance = this;
    }

    protected override void InitPanel()
    {
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage<float, string>(EMessage.Loading_Map_Set_Value, SetValue);
        };

        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage<float, string>(EMessage.Loading_Map_Set_Value, SetValue);
        };

    }

    void SetValue(float v, string description)
    {
        // A value sent while the panel is not shown is discarded.
        if (IsShow)
        {
            panel.SetValue(v, description);
        }
    }

    private static UILoadingSceneLogic instance;
    /// <param name="v">进度值</param>
    /// <param name="description">描述</param>
    public static void UpdateProgressBarValue(float v, string description)
    {
        try
        {
            // The call is handed to the UI thread so callers on loader threads can use it, and the
            // catch logs anything thrown while scheduling.
            MultiTasks.UIThreadEventMgr.SignalUIThread(() =>
            {
                instance.SetValue(v, description);
            });
        }
        catch (Exception ex)
        {
            OutLog.LogError(ex.Message, ex.StackTrace);
        }
    }
}
