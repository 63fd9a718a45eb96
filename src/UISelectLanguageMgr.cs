/// <summary>
/// Reports whether a language has been chosen, initializing settings first when they are absent.
/// </summary>
public class UISelectLanguageMgr : PureSingleton<UISelectLanguageMgr>
    {
        public bool IsSelect()
        {
            if (SettingData.setting == null) 
                SettingData.InitSystemSet();
            return SettingData.setting.langulage != SettingInfo.Langulage.none;
        }
    }
