/*
 * Base class for the logic side of a panel: Show checks many panel ids against a module-open rule,
 * then asks UIManager to show a panel of type T and passes a callback that stores the created
 * panel and runs the subclass's InitPanel. The stored panel is the only state here; Hide and
 * Destroy act on it, and IsShow reports whether it exists and is shown. Subclasses such as
 * UICopyLogic override Show to do work first and call base.Show later, and fill in InitPanel to
 * wire the panel's delegates.
 */
using ECheackOpenFlag = OpenFlag;
using UnityEngine;
using UIFramework;
using TorleMex;

public abstract class UIBaseLogic<T> : ILogicBase where T : UIBasePanel, new()
{
    /// <summary>
    /// Null until the UIManager callback runs, which is why IsShow checks it before reading
    /// IsShown.
    /// </summary>
    private T _panel;

    /// <summary>
    /// The switch maps a panel id to the module that must be open. For example, Show(EPanelID.Bag)
    /// while ModuleType.Bag is not Open returns at once: UIManager is never asked and no message is
    /// given. Ids that are not listed reach the default case and open with no check.
    /// </summary>
    public virtual void Show(EPanelID mPanelId, PanelData mData = null)
    {
        //判断是否需要功能开启条件

        switch (mPanelId)
        {
            case EPanelID.CardLibrary:
                // ECheackOpenFlag is the OpenFlag alias from the using line at the top, and any
                // value other than Open blocks the panel.
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardLibrary) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Card:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_UpLevel) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.CardEvolution:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardEvolution) != ECheackOpenFlag.Open)
                    return;
                break; 
            case EPanelID.Setting:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Setting_Player) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.ChangeIcon:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Setting_ChangeHead) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.ChangeName:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Setting_ChangeName) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Copy:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Map_PlotLine) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Mining:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Mining_Main) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Mining_Project:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Mining_SweepMine) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Bag:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Bag) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Equip:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Equip_Main) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.EquipBase:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Equip_LevelUp) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.NewEquipBase:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Equip_MadeEquip) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.TimeActivity:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Activity_TimeTreasure) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.DiscountActivity:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Activity_RandomGift) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Treasure:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Treasure) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.JJC:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Arena) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.TrainingCamp:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Training) != ECheackOpenFlag.Open)
                    return;
                break;
            // Both guild panels depend on the same module, so either one stays closed while
            // Guild_Main is not open.
            case EPanelID.GuildJoin:
            case EPanelID.Guild:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Guild_Main) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Friend:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Friend) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Chat:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Chat) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Welfare:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Welfare) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Mail:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.EMail) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Achievement:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Achievement) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.JJCRank:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Honor) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Pokedex:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Pokedex) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Shop:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Normal) != ECheackOpenFlag.Open)
                    return;
                break;
            // The three miracle panels share the MiracleFight check.
            case EPanelID.MiracleBattle:
            case EPanelID.MiracleRule:
            case EPanelID.MiracleFinded:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.MiracleFight) != ECheackOpenFlag.Open)
                    return;
                break;
            case EPanelID.Topup:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.TopUp) != ECheackOpenFlag.Open)
                    return;
                break;
			default:
				break;
        }

        // Method group conversion picks the InitPanel overload that fits the callback, which is
        // the private one taking a UIBasePanel.
        UIManager.Instance.ShowPanel<T>(mPanelId, mData, InitPanel);
    }
    private void InitPanel(UIBasePanel mPanel)
    {
        // With as, a panel of another type leaves _panel null instead of throwing. The subclass's
        // InitPanel runs after this assignment, so it can use panel.
        _panel = mPanel as T;
		InitPanel ();
    }

	/// <summary>
	/// 第一次初始化面板
	/// </summary>
	protected abstract void InitPanel();
    /// <summary>
    /// 隐藏模块
    /// </summary>
    public virtual void Hide()
    {
        // Does nothing before the first show or once the panel is hidden, since IsShow is false
        // then.
        if (IsShow)
        {
            panel.Hide();           
        }
    }
    /// <summary>
    /// 销毁
    /// </summary>
    public virtual void Destroy()
    {
        // The if tests panel through its implicit bool conversion, so Destroy does nothing before
        // any panel has been created.
        if (panel)
        {
            panel.Destroy();
        }
    }

    public bool IsShow
    {
        get
        {
            // False both before the panel exists and while it exists but is hidden.
            return _panel != null && _panel.IsShown;
        }
    }
    /// <summary>
    /// Read-only view of the stored panel; subclasses use it inside InitPanel and their handlers,
    /// where it is already set.
    /// </summary>
    public T panel
    {
        get
        {
            return _panel;
        }
    }
}
