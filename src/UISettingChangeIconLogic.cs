/*
 * Wires the change-icon panel's confirm and close actions. Confirm requests either a new head icon
 * or a new title, depending on the panel's isChangeHead flag, and then hides the panel.
 */
using System;
using UnityEngine;
using UIFramework;


public class UISettingChangeIconLogic : UIBaseLogic<UISettingChangeIconPanel>
    {
        protected override void InitPanel()
        {
            panel.OnChange = (g) =>
            {
         
                if (panel.isChangeHead)
                {
                    // Picking the icon already in use shows a notice and leaves the panel open,
                    // since the return skips the hide below.
                    if (panel.IconOnSelect.CurCfg.icon.CompareTo(PlayerData.playerVo.icon) == 0)
                    {
                        UIDialog.Show("ui_setting_icon_isCurrent");
                        return;
                    }
                    // The icon request runs only if the dialog is confirmed, while the hide below
                    // runs right away.
                    UIDialog.ShowTwoBtn(Language.text("ui_setting_ChangeIcon_Tips"),
                                 () => { UIRoleRequest.ChangePlayerIcon(panel.IconOnSelect.CurCfg.icon); }, null);
                      
                }
                else
                {
                    // With no title selected, an empty string is sent.
                    UIRoleRequest.ChangePlayerTitle(panel.TitleOnSelect == null ? string.Empty : panel.TitleOnSelect.CurCfg.icon);
                }
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.ChangeIcon);
            };

            panel.OnClose = (g) =>
            {
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.ChangeIcon);
            };
        }
    }
