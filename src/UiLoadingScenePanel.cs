/// <summary>
/// Scene-loading variant of the progress panel that also binds a tips label and fills it once, at
/// bind time, with a random TipsCfg entry.
/// </summary>
public class UiLoadingScenePanel : UiLoadingPanel
{
    public UILabel labelTip;
    protected override void OnBindPanelElements()
    {
        base.OnBindPanelElements();
        labelTip = transform.Find("Anchor/LabelTips").GetComponent<UILabel>();
        labelTip.text = BaseCfgHelper<TipsCfgHelper, TipsCfg>.instance.GetRandom();
    }
}
