/*
 * Static helpers that fill dialog data and ask UIManager to show one of three panels: a toast with
 * no buttons, a one-button dialog or a two-button dialog. Every text and button label goes through
 * Language.text before display, so callers pass keys such as ui_Confirm.
 */
using UIFramework;

/// <summary>
/// 提示框：文字都经过 Language.text（不认识的 key 原样显示）
/// </summary>
public static class UIDialog
{
    /// <summary>
    /// 一个确定按钮的提示框
    /// </summary>
    public static void Show(string text)
    {
        // No callback is attached, so confirming only closes the dialog.
        ShowOneBtn(text, "ui_Confirm", null);
    }

    /// <summary>
    /// 飘字提示，没有按钮，约 2 秒后消失
    /// </summary>
    public static void JustShowText(string text)
    {
        UIManager.Instance.ShowPanel<UILabDialogPanel>(EPanelID.LabDialog, new PanelData(Language.text(text)));
    }

    public static void ShowOneBtn(string text, Handler onOk = null)
    {
        ShowOneBtn(text, "ui_Confirm", onOk);
    }

    public static void ShowOneBtn(string text, string btnText, Handler onOk = null)
    {
        UIDialogData data = new UIDialogData();
        data.text = Language.text(text);
        data.okText = Language.text(btnText);
        data.onOk = onOk;
        UIManager.Instance.ShowPanel<UIOneBtnDialogPanel>(EPanelID.OneBtnDialog, new PanelData(data));
    }

    public static void ShowTwoBtn(string text, Handler onOk, Handler onCancel = null, float autoCloseSec = 0)
    {
        // The default labels are the ui_Confirm and ui_Cancel keys; an autoCloseSec of 0 means the
        // dialog never closes on its own.
        ShowTwoBtn(text, "ui_Confirm", "ui_Cancel", onOk, onCancel, autoCloseSec);
    }

    public static void ShowTwoBtn(string text, string okText, string cancelText, Handler onOk, Handler onCancel = null, float autoCloseSec = 0)
    {
        UIDialogData data = new UIDialogData();
        data.text = Language.text(text);
        data.okText = Language.text(okText);
        data.cancelText = Language.text(cancelText);
        data.onOk = onOk;
        data.onCancel = onCancel;
        data.autoCloseSec = autoCloseSec;
        // Showing again while the dialog is open reuses the same panel and replaces its data
        // through InitData.
        UIManager.Instance.ShowPanel<UIDialogPanel>(EPanelID.Dialog, new PanelData(data));
    }
}
