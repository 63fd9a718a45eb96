/*
 * Runs the super-evolution panel. Confirm checks gold and every cost item before sending the
 * request. The Card_SuperEvolution message posted on success closes the panel, and Hide releases
 * the preview model.
 */
using UIFramework;

/// <summary>
/// 超进化：检查金币和材料后发送超进化请求；成功后关闭界面
/// </summary>
public class UICardEvolutionLogic : UIBaseLogic<UICardEvolutionPanel>
{
    protected override void InitPanel()
    {
        panel.OnConfirm = g =>
        {
            CardEvolutionCfg cfg = panel.cfg;
            if (!UIBagUtil.CheckMoneyEnough(MoneyType.Gold, cfg.gold))
                return;
            // Checks stop at the first shortage, and no request is sent.
            for (int i = 0; i < cfg.CostItems.Count; i++)
            {
                if (!UIBagUtil.CheckItemEnough(cfg.CostItems[i].item, cfg.CostItems[i].num))
                    return;
            }
            UICardRequest.SuperEvolution(panel.currentCard.cardId, cfg.id);
        };
        panel.OnClose = g =>
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.CardEvolution);
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Card_SuperEvolution, OnSuperEvolution);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Card_SuperEvolution, OnSuperEvolution);
        };
    }

    private void OnSuperEvolution()
    {
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.CardEvolution);
    }

    public override void Hide()
    {
        // IsShow is read before base.Hide, so the model is destroyed only when this call hides a
        // shown panel; nulling it keeps a later Hide from destroying it twice.
        bool wasShown = IsShow;
        base.Hide();
        // 关闭时释放模型（相机和贴图），下次打开重新创建
        if (wasShown && panel.model != null)
        {
            panel.model.Destroy();
            panel.model = null;
        }
    }
}
