/*
 * Shows and closes the Waiting overlay with a countdown in seconds, 15 by default, and mirrors
 * those calls in isShowing.
 */
using UnityEngine;
using UIFramework;
using TorleMex;

public class UIWaiting
{
    private const float DefaultWaitTime = 15;
    public static bool isShowing = false;
    public static void Show()
    {
        // UiWaitingPanel casts this value to float for its timer, so it must be a float.
        UIManager.Instance.ShowPanel<UiWaitingPanel>(EPanelID.Waiting, new PanelData(DefaultWaitTime));
        UIWaiting.isShowing = true;
    }
    public static void Show(float waitTime)
    {
        UIManager.Instance.ShowPanel<UiWaitingPanel>(EPanelID.Waiting, new PanelData(waitTime));
        UIWaiting.isShowing = true;
    }
    public static void Hide()
    {
        UIManager.Instance.ClosePanel(EPanelID.Waiting);
        UIWaiting.isShowing = false;
    }
}
