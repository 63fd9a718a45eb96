/*
 * Shows the string passed as panel data, then hides itself 2000 ms later through a one-shot timer.
 * Hiding early removes that timer, so it cannot fire during a later show of the same panel.
 */
using UIFramework;

/// <summary>
/// 飘字提示（EPanelID.LabDialog），显示约 2 秒后自动隐藏
/// </summary>
public class UILabDialogPanel : UIBasePanel
{
    private const int ShowTime = 2000;

    private UILabel TextLabel;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Dialog;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        TextLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Label");
    }

    public override void InitData(PanelData panelData)
    {
        TextLabel.text = (string)panelData.data;
        TimerManager.instance.DoOnce(ShowTime, TimeUp);
    }

    protected override void OnHidePanel()
    {
        TimerManager.instance.RemoveHandler(TimeUp);
    }

    private void TimeUp()
    {
        // The Unity object check skips Hide when the panel was destroyed or already hidden before
        // the timer fired.
        if (this && IsShown)
        {
            Hide();
        }
    }
}
