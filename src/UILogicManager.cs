/*
 * Routes panel messages to one logic object per panel id. Init subscribes to Open_View (with and
 * without PanelData), Hide_View and Destroy_View, then creates a logic object for every entry in
 * logicFactories and caches it in logics. Opening always goes through GetLogic, which logs panels
 * that have no factory and does nothing else for them. Hiding and destroying use a cached logic
 * when one exists and otherwise call UIManager directly. Init has to run before any of these
 * messages are posted, because the handlers are only registered there.
 */
using System;
using System.Collections.Generic;
using UIFramework;

/// <summary>
/// 界面逻辑管理：EPanelID 对应的逻辑类，响应 Open_View / Hide_View / Destroy_View。
/// 没有逻辑类的面板用 UICommonLogic&lt;面板类&gt; 注册。
/// </summary>
public class UILogicManager
{
    /// <summary>
    /// Created on first access to Instance.
    /// </summary>
    private static UILogicManager _instance;

    public static UILogicManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UILogicManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// EPanelID -> 逻辑类
    /// </summary>
    public static readonly Dictionary<EPanelID, Func<ILogicBase>> logicFactories = new Dictionary<EPanelID, Func<ILogicBase>>
    {
        { EPanelID.Loading, () => new UILoadingLogic() },
        { EPanelID.LoadingScene, () => new UILoadingSceneLogic() },
        // login
        { EPanelID.LoginServer, () => new UILoginServerLogic() },
        { EPanelID.LoginUpdateLog, () => new UILoginNoticeLogic() },
        { EPanelID.LoginAccount, () => new UILoginAccountLogic() },
        { EPanelID.CreateAccount, () => new UICreateAccountLogic() },
        { EPanelID.AccountChangePwd, () => new UIAccountChangePasswordLogic() },
        // net
        { EPanelID.CreateRole, () => new UICreateRoleLogic() },
        { EPanelID.AccountQuestion, () => new UIAccountQuestionLogic() },
        // main
        { EPanelID.MainCity, () => new UIMainCityLogic() },
        { EPanelID.MainTopBar, () => new UIMainTopLogic() },
        { EPanelID.ChangeIcon, () => new UISettingChangeIconLogic() },
        { EPanelID.SettingAbout, () => new UISettingAboutLogic() },
        { EPanelID.Topup, () => new UITopupLogic() },
        { EPanelID.Notice, () => new UINoticeLogic() },
        // cards
        { EPanelID.CardLibrary, () => new UICardLibraryLogic() },
        { EPanelID.Card, () => new UICardLogic() },
        { EPanelID.CardEvolution, () => new UICardEvolutionLogic() },
        { EPanelID.CardDecompose, () => new UICardDecomposeLogic() },
        { EPanelID.Card_EquipRune, () => new UICardEquipRuneLogic() },
        { EPanelID.CardChangePiece, () => new UICardChangePieceLogic() },
        { EPanelID.GetCard, () => new UIGetCardLogic() },
        { EPanelID.Pokedex, () => new UIPokedexLogic() },
        { EPanelID.PokedexInfo, () => new UIPokedexInfoLogic() },
        // bagshop
        { EPanelID.Bag, () => new UIBagLogic() },
        { EPanelID.SaleNum, () => new UISaleNumLogic() },
        { EPanelID.Shop, () => new UIShopLogic() },
        { EPanelID.Shop_SellGoods, () => new UIShopSellGoodsLogic() },
        { EPanelID.TreasurePanel, () => new UITreasureLogic() },
        { EPanelID.Treasure, () => new UITopupChoukaLogic() },
        { EPanelID.Common_GetItem, () => new UIGetItemLogic() },
        { EPanelID.GetReward, () => new UICommonLogic<UIGetRewardPanel>() },
        { EPanelID.ItemDetails, () => new UICommonLogic<UIItemDetailsPanel>() },
        // friend
        { EPanelID.Friend, () => new UIFriendLogic() },
        { EPanelID.FriendInfo, () => new UIFriendInfoLogic() },
        // mining
        { EPanelID.Mining, () => new UIMiningLogic() },
        { EPanelID.Mining_BuyBomb, () => new UIMiningBuyBombLogic() },
        { EPanelID.Mining_Project, () => new UIMiningProjectLogic() },
        { EPanelID.Mining_UseBomb, () => new UIMiningUseBombLogic() },
        { EPanelID.Mining_UseItem, () => new UIMiningUseItemLogic() },
        // copy
        { EPanelID.Copy, () => new UICopyLogic() },
        { EPanelID.CopyIntor, () => new UICopyIntorLogic() },
        { EPanelID.CopyActivityDoor, () => new UICommonLogic<UICopyActivityDoorPanel>() },
        // jjc
        { EPanelID.JJCMenu, () => new UIJJCMenuLogic() },
        { EPanelID.JJCRanking, () => new UIJJCRankingLogic() },
        { EPanelID.JJCRankingRule, () => new UIJJCRankingRuleLogic() },
        { EPanelID.JJCRankRecode, () => new UIJJCRecodeLogic() },
        { EPanelID.JJCRule, () => new UIJJCRuleLogic() },
        { EPanelID.PresetTeam, () => new UIPresetTeamLogic() },
        { EPanelID.CampPresetTeam, () => new UIPresetTeamCampLogic() },
        { EPanelID.EscortPresetTeam, () => new UIPresetTeamEscortLogic() },
        // battle
    };

    /// <summary>
    /// One cached logic per panel id, filled by GetLogic. Nothing in this class removes an entry,
    /// so a logic object is reused every time its panel opens.
    /// </summary>
    private Dictionary<EPanelID, ILogicBase> logics = new Dictionary<EPanelID, ILogicBase>();
    /// <summary>
    /// Guards Init so the handlers are registered and the logic objects are built only once,
    /// however many times Init is called.
    /// </summary>
    private bool isInit;

    /// <summary>
    /// 注册界面消息，创建所有逻辑
    /// </summary>
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        // Two Open_View overloads are registered so that posts carrying only a panel id and posts
        // that also carry PanelData reach the same handler.
        MessageCenter.AddMessage<EPanelID>(EMessage.Open_View, OnOpenView);
        MessageCenter.AddMessage<EPanelID, PanelData>(EMessage.Open_View, OnOpenView);
        MessageCenter.AddMessage<EPanelID>(EMessage.Hide_View, OnHideView);
        MessageCenter.AddMessage<EPanelID>(EMessage.Destroy_View, OnDestroyView);
        // Builds every logic up front, so logic constructors run during Init rather than when the
        // panel first opens.
        foreach (EPanelID panelId in logicFactories.Keys)
        {
            GetLogic(panelId);
        }
    }

    public ILogicBase GetLogic(EPanelID panelId)
    {
        ILogicBase logic;
        // On a cache miss, the factory for the id runs once and its result is stored, so later
        // calls return the same instance.
        if (!logics.TryGetValue(panelId, out logic))
        {
            Func<ILogicBase> factory;
            if (!logicFactories.TryGetValue(panelId, out factory))
            {
                // Ids without a factory return null and log an error on every call, because
                // nothing is cached for them.
                OutLog.LogError("UILogicManager: no logic for panel " + panelId);
                return null;
            }
            logic = factory();
            logics.Add(panelId, logic);
        }
        return logic;
    }

    private void OnOpenView(EPanelID panelId)
    {
        // Messages that carry only an id are forwarded with null data, the same as the default of
        // Show.
        OnOpenView(panelId, null);
    }

    private void OnOpenView(EPanelID panelId, PanelData panelData)
    {
        ILogicBase logic = GetLogic(panelId);
        if (logic != null)
        {
            logic.Show(panelId, panelData);
        }
    }

    private void OnHideView(EPanelID panelId)
    {
        ILogicBase logic;
        // Only cached logics receive Hide. Since Init creates every factory-backed logic, the
        // UIManager fallback is reached for panels that have no entry in logicFactories.
        if (logics.TryGetValue(panelId, out logic))
        {
            logic.Hide();
        }
        else
        {
            UIManager.Instance.ClosePanel(panelId);
        }
    }

    private void OnDestroyView(EPanelID panelId)
    {
        ILogicBase logic;
        // Same rule as OnHideView: a cached logic handles Destroy, and otherwise UIManager
        // destroys the panel itself.
        if (logics.TryGetValue(panelId, out logic))
        {
            logic.Destroy();
        }
        else
        {
            UIManager.Instance.DestroyPanel(panelId);
        }
    }
}
