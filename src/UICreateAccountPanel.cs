/*
 * Binds the create/bind account view. It records the mode passed in PanelData so
 * UICreateAccountLogic can branch on curType, and it sets the title to match that mode. The
 * account input and both password inputs are exposed to the logic class for validation.
 */
using UIFramework;
using UnityEngine;
public class UICreateAccountPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnBind;
    public UIEventListener.VoidDelegate OnClose;
    /// <summary>
    /// Set only by InitData and read by the logic's OnBind and OnClose, so InitData has to run
    /// before either button is used.
    /// </summary>
    internal UIAccountCreatePanelType curType;

    UILabel Title;
    internal UIInput InputAc;
    internal UIInput InputPsw;
    internal UIInput InputPsw2;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        Title = GameObjectUtil.FindChildComponent<UILabel>(transform, "Title/Label");
        InputAc = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputAc");
        InputPsw = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputPsw");
        InputPsw2 = GameObjectUtil.FindChildComponent<UIInput>(transform, "Center/Center/InputPsw2");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BindBtn")).onClick = OnBind;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "btnClose")).onClick = OnClose;
    }

    public override void InitData(PanelData panelData)
    {
        // This is an unboxing cast, so data must be a boxed UIAccountCreatePanelType. A null value
        // or any other type throws here, before the title is set.
        curType = (UIAccountCreatePanelType)panelData.data;
        switch (curType)
        {
            case UIAccountCreatePanelType.CreateAccount:
                Title.text = Language.text("ui_account_CreateTitle");
                break;
            case UIAccountCreatePanelType.Bind:
                Title.text = Language.text("ui_account_BindTitle");
                break;
            // An unknown mode leaves the title unchanged.
            default:
                break;
        }
    }
}
