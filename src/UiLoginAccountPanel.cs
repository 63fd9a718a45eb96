/*
 * Account login panel. It finds the name and password inputs, binds its five buttons to delegate
 * fields that are set elsewhere, and fills the inputs from saved settings when an account is
 * stored.
 */
using UnityEngine;
using UIFramework;
using DG.Tweening;

public class UiLoginAccountPanel : UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnForgetPsd;
    public UIEventListener.VoidDelegate OnCreateAccount;
    public UIEventListener.VoidDelegate OnVisitorModel;
    public UIEventListener.VoidDelegate OnLoginAccount;

    public UIInput accountNameInput;
    public UIInput accountPsdInput;

    protected override void InitPanelProperty()
    {
        // Shown as a secondary panel with no background.
        m_PanelProperty.panelType = UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        accountNameInput = transform.Find("Center/Center/InputAc").GetComponent<UIInput>();
        accountPsdInput = transform.Find("Center/Center/InputPsw").GetComponent<UIInput>();
    }

    /// <summary>
    /// Each delegate's current value is copied into onClick here, so the fields must be assigned
    /// before this runs; assigning them later has no effect on the buttons.
    /// </summary>
    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("Center/ForgetPsd").gameObject).onClick = OnForgetPsd;
        MyEventListener.Get(transform.Find("Center/GetNewPsd").gameObject).onClick = OnCreateAccount;
        MyEventListener.Get(transform.Find("BottomRight/VisitorBtn").gameObject).onClick = OnVisitorModel;
        MyEventListener.Get(transform.Find("BottomRight/LoginBtn").gameObject).onClick = OnLoginAccount;
        MyEventListener.Get(transform.Find("Container/btnClose").gameObject).onClick = OnClose;
    }

    protected override void OnShowPanel()
    {
        // hasAccount is also true for a visitor, and then the saved name and password are copied
        // as they are, even if empty.
        if (UIAccountMgr.instance.hasAccount)
        {
            accountNameInput.value = SettingData.setting.accountName;
            accountPsdInput.value = SettingData.setting.accountPw;
        }
    }
}
