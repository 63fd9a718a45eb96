/*
 * Shows the text and button label from the UIDialogData it is given. Pressing OK hides the panel
 * and then calls the data's onOk, if there is one.
 */
using UnityEngine;
using UIFramework;

/// <summary>
/// 一个按钮的对话框（EPanelID.OneBtnDialog）
/// </summary>
public class UIOneBtnDialogPanel : UIBasePanel
{
    private UILabel TextLabel;
    private UILabel OkLabel;
    private GameObject OkBtn;

    private UIDialogData data;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Dialog;
        m_PanelProperty.bgMode = UIPanelBgMode.TransparentBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        TextLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "Label");
        OkBtn = GameObjectUtil.FindChildGO(transform, "OkBtn");
        OkLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "OkBtn/Label");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(OkBtn).onClick = OnOk;
    }

    public override void InitData(PanelData panelData)
    {
        data = (UIDialogData)panelData.data;
        TextLabel.text = data.text;
        OkLabel.text = data.okText;
    }

    private void OnOk(GameObject go)
    {
        // The callback is read before Hide, so the dialog is already closed when it runs, and a
        // callback that opens another dialog finds this one hidden.
        Handler onOk = data.onOk;
        Hide();
        if (onOk != null)
        {
            onOk();
        }
    }
}
