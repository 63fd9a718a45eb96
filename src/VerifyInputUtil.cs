/*
 * Validates account-style input. The name and the password are each checked for allowed
 * characters, for the absence of spaces and for a UTF-8 byte length within the world's account
 * limits. Checks short-circuit, so the first failure stops the rest, and the name is always
 * checked before the password.
 */
using com.lorlenix.sg.GameCore.data;
using System;
using System.Text.RegularExpressions;

public class VerifyInputUtil
{
    public VerifyInputUtil()
    {
    }
    public static bool VerifyInput(string name, string pwd, bool isTips = false)
    {
        return VerifyInput(name, isTips) && VerifyInput(pwd, isTips);
    }
    public static bool VerifyInput(string value, bool isTips = false)
    {
        // \w admits letters, digits and underscore, including non-ASCII letters, and '@' is the
        // only extra character. This failure shows its dialog whatever isTips says, and a null
        // value makes Regex.IsMatch throw.
        if (!Regex.IsMatch(value, @"^[\w\@_]*$"))
        {
            UIDialog.Show("ui_text_notMatch");
            return false;
        }

        if (value.IndexOf(" ", StringComparison.Ordinal) != -1)
        {
            UIDialog.Show("ui_input_not_spaces");
            return false;
        }

        // Empty strings pass the pattern and are rejected here.
        return VerifyInputLength(value, WorldRule.player_account_minLength, WorldRule.player_account_maxLength, isTips);
    }
    public static bool VerifyInputLength(string first, string second, int min, int max, bool isTips = false)
    {
        return VerifyInputLength(first, min, max, isTips) && VerifyInputLength(second, min, max, isTips);
    }
    public static bool VerifyInputLength(string value, int min, int max, bool isTips = false)
    {
        if (string.IsNullOrEmpty(value))
        {
            if (isTips)
            {
                UIDialog.Show(Language.text("ui_input_least_six", new object[] { min, max }));
            }
            return false;
        }
        // Length is counted in UTF-8 bytes, so a common Chinese character counts as three: with a
        // maximum of 12, four such characters pass and five fail.
        byte[] bytes = Util.stringToBytes(value);
        if (bytes.Length < min || bytes.Length > max)
        {
            if (isTips)
            {
                UIDialog.Show(Language.text("ui_input_least_six", new object[] { min, max }));
            }
            return false;
        }
        return true;
    }
}
