using UnityEngine;

/// <summary>
/// 挂在 UILabel 上：按 key 显示当前语言的文字，切换语言时由界面调用 RefreshLabelText
/// </summary>
public class LanguageText : MonoBehaviour
{
    public string key;

    void Start()
    {
        RefreshLabelText();
    }

    public void RefreshLabelText()
    {
        UILabel label = GetComponent<UILabel>();
        if (label != null)
        {
            label.text = Language.text(key);
        }
    }
}
