/// <summary>
/// Handles camp team clicks: a library card is added unless the manager already lists it, and a
/// team card is removed. Each change refreshes the bottom list, and no team size limit is checked
/// here.
/// </summary>
public class UIPresetTeamCampLogic : UIBaseLogic<UIPresetTeamCampPanel>
    {
        protected override void InitPanel()
        {
            panel.OnCarditemClick = (PartCardItem vo) =>
            {
                if (PureSingleton<UIPresetTeamMgr>.instance.ContainsBattleList(vo.cardVo.cardId)) return;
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
