/*
 * Shows the player's remaining skill points and one row per skill of the current card. Rows are
 * built once from the Grid children when the elements are bound. Each refresh either fills a row
 * from the card's skill list or hides it when the card has fewer skills than rows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能页（RightPart/PopRobotSkill）：剩余技能点和每个技能一行（Grid/PART_Skill0..n），多出的行隐藏。
/// </summary>
public class UICardSkillView : UICardBaseView
{
    private List<UICardSkillItem> skillItems = new List<UICardSkillItem>();
    private UILabel skillPoint;

    public UICardSkillView(UICardPanel mCardPanel, GameObject mGo) : base(mCardPanel, mGo)
    {
    }

    protected override void OnBindPanelElements()
    {
        skillPoint = GameObjectUtil.FindChildComponent<UILabel>(go, "SkillPoint/Num");
        Transform trans = go.transform.Find("Grid");
        for (int i = 0; i < trans.childCount; i++)
        {
            // Grid children must be named PART_Skill0 through PART_Skill(childCount-1), because
            // each row is looked up by its loop index.
            skillItems.Add(new UICardSkillItem(trans.Find("PART_Skill" + i).gameObject, i));
        }
    }

    public void AddDelegate()
    {
        // 升级、进阶按钮在每行的 UICardSkillItem 里绑定
    }

    protected override void UpdateData(bool wantReset)
    {
        skillPoint.text = PlayerData.playerVo.skillPoint.ToString();
        List<battle.HSkillInfo> skills = cardVo.SkillInfos;
        for (int i = 0; i < skillItems.Count; i++)
        {
            // Example: with 4 rows and 2 skills, rows 0 and 1 are filled and rows 2 and 3 are
            // hidden; skills beyond the row count are never shown.
            skillItems[i].go.SetActive(i < skills.Count);
            if (i < skills.Count)
            {
                skillItems[i].UpdateItem(skills[i], cardVo);
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
        skillItems.ForEach(a => a.Dispose());
    }
}
