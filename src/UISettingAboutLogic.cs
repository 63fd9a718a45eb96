    /// <summary>
    /// Panel logic whose initialization attaches no handlers to the panel.
    /// </summary>
    public class UISettingAboutLogic : UIBaseLogic<UISettingAboutPanel>
    {
        protected override void InitPanel()
        {
        }
    }
