/*
 * A progress view with a bar and a text label, kept alive across scene loads. Values are clamped
 * to the bar's range before display.
 */
using System;
using UIFramework;


/// <summary>
/// 加载界面
/// </summary>
public class UiLoadingPanel : UIBasePanel
{
    private UILabel LabelProgress;
    private UISlider ProgressBar;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Waiting;
        m_PanelProperty.bgMode = UIPanelBgMode.TransparentBg_NotEvent;
    }

	protected override void OnBindPanelElements()
	{
		// DontDestroyOnLoad lets the panel survive scene changes so it stays visible during
		// loading.
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
        LabelProgress = transform.Find("LabelProgress").GetComponent<UILabel>();
		ProgressBar = transform.Find("Progress Bar").GetComponent<UISlider>();
	}

    public void SetValue(float v,string description)
    {
        // The value is clamped to the range 0 to 1; for example, 1.3 becomes 1 and -0.2 becomes 0.
        v = UnityEngine.Mathf.Max(0, UnityEngine.Mathf.Min(1, v));
        // The description is prefixed with an NGUI colour tag, which the label renders as colour
        // rather than text.
        LabelProgress.text = "[ffff00]" +  description;
        ProgressBar.value = v;
    }
}
