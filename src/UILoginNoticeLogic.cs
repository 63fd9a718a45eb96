using UIFramework;
using UnityEngine;
using System;

public class UILoginNoticeLogic : UIBaseLogic<UiLoginNoticePanel>
{

    /// <summary>
    /// Skipped when the player opted out earlier this same date, or when there is no
    /// notice text to show.
    /// </summary>
    public override void Show(EPanelID mPanelId, PanelData mData = null)
    {
        if(int.Parse(DateTime.Now.ToString("yyyyMMdd")) == SettingData.setting.lastShowDay 
        || StringUtil.isEmpty(PureSingleton<LoginNoticeMgr>.instance.noticeData))
            return;
        base.Show(mPanelId, mData);
    }
    protected override void InitPanel()
    {
        panel.OnConfirmClick = (GameObject go) =>
        {
            // Stores the date as yyyyMMdd; clearing to 0 lets the popup show again next login.
            if (panel.noPromptToggle.value)
                SettingData.setting.lastShowDay = int.Parse(DateTime.Now.ToString("yyyyMMdd"));
            else
                SettingData.setting.lastShowDay = 0;
            Hide();
        };
        panel.OnNoPromptToggle = new EventDelegate(() =>
        {
        });
    }
    
}
