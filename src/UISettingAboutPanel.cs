/*
 * Shows the about page and fills the version label from Engine.Instance.ClientVersion through a
 * localised format each time the panel is shown. Everything else comes from the prefab.
 */
using UIFramework;

/// <summary>
/// 关于界面：游戏说明（预设里的 LanguageText）和客户端版本号。用顶栏的返回键关闭。
/// </summary>
public class UISettingAboutPanel : UIBasePanel
{
    UILabel Version;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.First;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        Version = GameObjectUtil.FindChildComponent<UILabel>(transform, "Version");
    }

    protected override void OnShowPanel()
    {
        Version.text = Language.text("ui_setting_about_version", Engine.Instance.ClientVersion);
    }
}
