/*
 * Shows the card's level and its experience progress against the experience needed at that level,
 * read from the level's CardExpCfg on every refresh.
 */
using UnityEngine;

/// <summary>
/// 升级页（RightPart/PopRobotUpLv）：当前等级和经验
/// </summary>
public class UICardUpgradeView : UICardBaseView
{
    private UILabel levelLabel;
    private UILabel expLabel;

    public UICardUpgradeView(UICardPanel mCardPanel, GameObject mGo) : base(mCardPanel, mGo)
    {
    }

    protected override void OnBindPanelElements()
    {
        levelLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Level");
        expLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "Exp");
    }

    protected override void UpdateData(bool wantReset)
    {
        levelLabel.text = "LV " + cardVo.level;
        // The config is looked up by the current level, so the progress text compares exp with
        // that level's requirement.
        CardExpCfg cfg = CardExpCfgHelper.instance.GetCfg(cardVo.level);
        expLabel.text = TextUtil.GetProgressText(cardVo.exp, cfg.exp);
    }
}
