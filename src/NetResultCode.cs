/// <summary>
/// 服务器结果码的提示：文字在错误语言表里，key 是结果码的名字（如 error_name_conflict）
/// </summary>
public static class NetResultCode
{
    /// <summary>
    /// Looks up the code's text and shows it in a dialog.
    /// </summary>
    public static void TipResult(EResultCode result)
    {
        UIDialog.Show(GetCodeText(result));
    }

    public static string GetCodeText(EResultCode result)
    {
        // ToString gives the enum member name, which serves as the language key.
        return Language.text(result.ToString());
    }
}
