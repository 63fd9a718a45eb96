/*
 * Sets the PanelWaiting overlay's panel type to Waiting with a TransparentBg_NotEvent background.
 */
using UIFramework;

public class UIPanelWaitingPanel : UIBasePanel
{
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Waiting;
        m_PanelProperty.bgMode = UIPanelBgMode.TransparentBg_NotEvent;
    }
}
