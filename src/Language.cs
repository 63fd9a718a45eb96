/// <summary>
/// 多语言文字。不认识的 key 原样返回，所以也可以直接传文字进来（配置加载前也能用）。
/// </summary>
public static class Language
{
    public static string text(string key, params object[] args)
    {
        if (string.IsNullOrEmpty(key))
        {
            return key;
        }
        // Until settings are loaded, the language falls back to none.
        SettingInfo.Langulage langulage = SettingData.setting == null ? SettingInfo.Langulage.none : SettingData.setting.langulage;
        string value = LanguageCfgHelper.instance.GetText(key, langulage);
        // A missing entry falls back to the key itself, which is what lets plain text be passed
        // in.
        if (value == null)
        {
            value = key;
        }
        if (args == null || args.Length == 0)
        {
            return value;
        }
        // Arguments fill {0}-style placeholders; for example, the text Lv {0} with 5 gives Lv 5.
        return string.Format(value, args);
    }
}
