/*
 * Connects the general preset team panel to the team manager. Library clicks add a card, team
 * clicks remove one, and each change refreshes the bottom list. The embattle button opens the JJC
 * embattle panel.
 */
using UIFramework;

public class UIPresetTeamLogic : UIBaseLogic<UIPresetTeamPanel>
    {

        protected override void InitPanel()
        {
            panel.OnCarditemClick = (PartCardItem vo) =>
            {
                if (PureSingleton<UIPresetTeamMgr>.instance.ContainsBattleList(vo.cardVo.cardId)) return;
                // A team already at the manager's GetMaxNum ignores the click.
                if (PureSingleton<UIPresetTeamMgr>.instance.cardList.Count >= PureSingleton<UIPresetTeamMgr>.instance.GetMaxNum()) return;
                PureSingleton<UIPresetTeamMgr>.instance.AddBattleCard(vo.cardVo.cardId);
                panel.UpdateButtomList();
            };
            panel.OnBattleCardItemClick = (PartCardItem vo) =>
            {
                PureSingleton<UIPresetTeamMgr>.instance.RemoveBattleCard(vo.cardVo.cardId);
                panel.UpdateButtomList();
            };
            panel.OnEmbattleBtn = (go) =>
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.JJCEmbattle);
            };
        }
    }
