/// <summary>
/// Request body for setting the language; it holds the language enum as an int.
/// </summary>
public class SetLanguageCVo
{
    public int languageType;
}
