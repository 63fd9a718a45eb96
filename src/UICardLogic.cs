/*
 * Drives the card detail panel. It switches to neighbouring cards and runs normal advance and
 * star-up after local gold and material checks. It also opens the super-evolution panel and shows
 * the introduction. Card, equipment and skill-point messages refresh the panel; advance and
 * star-up results play effects through the evolve view; red point messages make the panel
 * recompute its marks. Show leaves only the current tab view visible.
 */
using UIFramework;

/// <summary>
/// 卡牌详情：左右切换卡牌、普通进阶、超进化、升星、卡牌介绍，以及卡牌变化、进阶升星特效和红点
/// </summary>
public class UICardLogic : UIBaseLogic<UICardPanel>
{
    protected override void InitPanel()
    {
        // 切换卡牌时传 false，经验条直接设为新卡牌的值，不从上一张卡牌播放动画
        panel.OnLeftSwitchCard = g =>
        {
            panel.UpdateData(PureSingleton<UICardDataMgr>.instance.GetCardLibliryPrevious(panel.cardVo), false);
        };
        panel.OnRightSwitchCard = g =>
        {
            panel.UpdateData(PureSingleton<UICardDataMgr>.instance.GetCardLibliryNext(panel.cardVo), false);
        };
        panel.OnNormalEvolve = g =>
        {
            // Gold is checked first, then each needItem entry; the first shortage ends the
            // handler.
            CardAdvanceCfg cfg = panel.cardVo.AdvanceCfg;
            if (!UIBagUtil.CheckMoneyEnough(MoneyType.Gold, cfg.coin))
                return;
            for (int i = 0; i < cfg.needItem.Count; i++)
            {
                if (!UIBagUtil.CheckItemEnough(cfg.needItem[i].item, cfg.needItem[i].num))
                    return;
            }
            UICardRequest.CardAdvance(panel.cardVo.cardId);
        };
        panel.OnSuperEvolve = g =>
        {
            // This only opens the evolution panel with this card; the cost checks happen there on
            // Confirm.
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CardEvolution, new PanelData(panel.cardVo));
        };
        panel.OnAddStar = g =>
        {
            // 升星消耗金币和本卡的碎片：pcs[i] 各 num[i] 个
            CardUpstarCfg cfg = panel.cardVo.UpstarCfg;
            // pcs and num are paired by index and the loop runs over num, so pcs needs at least as
            // many entries; num [5, 3] checks 5 of pcs[0] and 3 of pcs[1].
            if (!UIBagUtil.CheckMoneyEnough(MoneyType.Gold, cfg.coin))
                return;
            for (int i = 0; i < cfg.num.Count; i++)
            {
                if (!UIBagUtil.CheckItemEnough(panel.cardVo.cfg.pcs[i], cfg.num[i]))
                    return;
            }
            UICardRequest.CardUpStar(panel.cardVo.cardId);
        };
        panel.OnDetails = g =>
        {
            panel.introduceView.ShowView();
            panel.introduceView.UpdateData(panel.cardVo);
        };

        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Card_Change, OnCardChange);
            MessageCenter.AddMessage(EMessage.Card_Equip_Change, OnCardChange);
            MessageCenter.AddMessage(EMessage.SkillPoint_Refresh, OnCardChange);
            // Posted by UICardReception after advance and star-up succeed; the evolve view handles
            // the effect.
            MessageCenter.AddMessage(EMessage.Card_Evolution, OnEvolution);
            MessageCenter.AddMessage(EMessage.Card_UpStar, OnUpStar);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_CardEvolution, OnEvolutionMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_CardSkill, OnSkillMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_CardEquip, OnEquipMark);
        };
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Card_Change, OnCardChange);
            MessageCenter.RemoveMessage(EMessage.Card_Equip_Change, OnCardChange);
            MessageCenter.RemoveMessage(EMessage.SkillPoint_Refresh, OnCardChange);
            MessageCenter.RemoveMessage(EMessage.Card_Evolution, OnEvolution);
            MessageCenter.RemoveMessage(EMessage.Card_UpStar, OnUpStar);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_CardEvolution, OnEvolutionMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_CardSkill, OnSkillMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_CardEquip, OnEquipMark);
        };
    }

    public override void Show(EPanelID mPanelId, PanelData mData = null)
    {
        base.Show(mPanelId, mData);
        // Runs only when base.Show actually showed the panel.
        if (IsShow)
        {
            // 界面只隐藏上一个页签，其余页签视图在这里隐藏，只留选中的一个
            UICardBaseView[] tabs = { panel.upgradeView, panel.equipView, panel.evolveView, panel.skillView, panel.runeView };
            for (int i = 0; i < tabs.Length; i++)
            {
                // The comparison is by reference, which keeps panel.currentView as the one visible
                // tab.
                if (tabs[i] != panel.currentView)
                    tabs[i].HideView();
            }
        }
    }

    private void OnCardChange()
    {
        panel.RefreshData();
    }

    private void OnEvolution()
    {
        panel.evolveView.OnEvolve();
    }

    private void OnUpStar()
    {
        panel.evolveView.OnUpStar();
    }

    /// <summary>
    /// The flag is ignored and the panel recomputes the mark itself; the skill and equip marks work
    /// the same way.
    /// </summary>
    private void OnEvolutionMark(bool show)
    {
        panel.SetEvolutionMark();
    }

    private void OnSkillMark(bool show)
    {
        panel.SetSkillMark();
    }

    private void OnEquipMark(bool show)
    {
        panel.SetEquipMark();
    }
}
