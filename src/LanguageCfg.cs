/// <summary>
/// 语言表的一行：key 和各语言的文字（列名与 SettingInfo.Langulage 的成员同名）
/// </summary>
public class LanguageCfg : ICfg
{
    public string id;
    public string chinese;
    public string english;

    public string GetKey()
    {
        // The key is the id string itself, not a number turned into text.
        return id;
    }

    public void Init()
    {
    }

    /// <summary>
    /// 某种语言的文字；还没选语言时用英文
    /// </summary>
    public string GetText(SettingInfo.Langulage langulage)
    {
        // Only chinese is matched explicitly; every other value, none included, returns the
        // english column.
        switch (langulage)
        {
            case SettingInfo.Langulage.chinese:
                return chinese;
            default:
                return english;
        }
    }
}
