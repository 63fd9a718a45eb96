/*
 * Fills in the role creation panel's button handlers. Confirm checks the name length and sends a
 * create request with the chosen head icon. Random builds a name from the random name table for
 * the current language. That table is loaded on first use and kept for the life of this logic.
 */
using UIFramework;
using System.Collections.Generic;
using UnityEngine;

public class UICreateRoleLogic : UIBaseLogic<UICreateRolePanel>
{
    public override void Show(EPanelID mPanelId, PanelData mData = null)
    {
        base.Show(mPanelId, mData);

        TDGAMission.OnBegin("创建角色");
    }

    protected override void InitPanel()
    {
        panel.OnCreate = delegate (GameObject g)
        {
            // The length is checked on the raw input, but the trimmed value is sent.
            if (VerifyInputUtil.VerifyInputLength(panel.NameInput.value, WorldRule.player_change_name_shortLength, WorldRule.player_change_name_longLength, true))
            {
                UIRoleRequest.CreateRole(4, panel.OnSelect.curCfg.icon, panel.NameInput.value.Trim());
            }
        };
        panel.OnRandom = delegate (GameObject g)
        {
            if (nameRandom == null)
            {
                nameRandom = BaseCfgHelper<RandomNameCfgHelper, RandomNameCfg>.instance.GetByLanguage();
            }

            if (nameRandom.Count == 0)
            {
                OutLog.Log("RandomNameCfg : OnGet, Current Language Is Null");
                return;
            }
            // The first and second parts come from two independent rows. Range with ints excludes
            // its upper bound, so 10 rows give indexes 0 to 9.
            panel.NameInput.value = nameRandom[UnityEngine.Random.Range(0, nameRandom.Count)].firstName + nameRandom[UnityEngine.Random.Range(0, nameRandom.Count)].secondName;
        };
    }
    List<RandomNameCfg> nameRandom;
}
