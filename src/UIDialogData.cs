/// <summary>
/// 对话框显示的文字和按钮回调
/// </summary>
public class UIDialogData
{
    public string text;
    public string okText;
    public string cancelText;
    public Handler onOk;
    public Handler onCancel;
    /// <summary>
    /// 大于 0 时，到时间自动关闭并执行 onCancel
    /// </summary>
    public float autoCloseSec;
}
