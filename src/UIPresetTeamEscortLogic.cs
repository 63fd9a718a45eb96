/// <summary>
/// Handles escort team clicks through the preset team manager. A library card is added only if it
/// is not already in the team, the team is below GetMaxNum, and the card is not isConvoy. Clicking
/// a team card removes it, and each accepted change refreshes the bottom list.
/// </summary>
public class UIPresetTeamEscortLogic : UIBaseLogic<UIPresetTeamEscortPanel>
    {
        protected override void InitPanel()
        {
            panel.OnCarditemClick = (PartCardItem vo) =>
            {
                if (PureSingleton<UIPresetTeamMgr>.instance.ContainsBattleList(vo.cardVo.cardId)) return;
                if (PureSingleton<UIPresetTeamMgr>.instance.cardList.Count >= PureSingleton<UIPresetTeamMgr>.instance.GetMaxNum()) return;
                if (vo.cardVo.isConvoy) return;
                PureSingleton<UIPresetTeamMgr>.instance.AddBattleCard(vo.cardVo.cardId);
                panel.UpdateButtomList();
            };
            panel.OnBattleCardItemClick = (PartCardItem vo) =>
            {
                PureSingleton<UIPresetTeamMgr>.instance.RemoveBattleCard(vo.cardVo.cardId);
                panel.UpdateButtomList();
            };
        }
    }
