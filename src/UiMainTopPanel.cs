/*
 * Drives the top bar: player name, icon, level, experience, VIP, gold and diamonds, menu buttons,
 * red-point badges and level locks. OnBindPanelElements looks up the child objects by path.
 * AddDelegate then copies the public click delegates into listeners. Each show refreshes the
 * values, asks RedPointManager to recheck badges, collapses the centre menu and reapplies the
 * locks. OnCameraClick collapses the menu on clicks outside it, with extra rules while a guide
 * plays.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UiMainTopPanel : UIBasePanel
{
    /// <summary>
    /// AddDelegate copies these delegate values into the click listeners, so set them before it
    /// runs; reassigning a field afterwards leaves the listener unchanged.
    /// </summary>
    public UIEventListener.VoidDelegate OnBackBtn;

    public UIEventListener.VoidDelegate OnHomeBtn;

    public UIEventListener.VoidDelegate OnShowCard;

    public UIEventListener.VoidDelegate OnShowBag;

    public UIEventListener.VoidDelegate OnShowEquip;
    public UIEventListener.VoidDelegate OnShowChat;

    public GameObject playerHead;

    public UIEventListener.VoidDelegate OnSetting;

    public UIEventListener.VoidDelegate OnVIP;

    public UIEventListener.VoidDelegate OnTaskMission;

    public UIEventListener.VoidDelegate OnPokedex;

    UITexture TeamTitleBox;
    UITexture PlayerHeadTex;

    public UIEventListener.VoidDelegate OnAddGold;

    public UIEventListener.VoidDelegate OnAddDiamond;

    public GameObject homeBtn;

    GameObject menuBtn;

    GameObject menuCenterGo;

    UILabel PlayerName;
    UILabel GoldVal;
    TweenScale TS_GoldVal;
    UILabel DiamondVal;
    TweenScale TS_DiamondVal;
    UILabel Level;
    UISprite ExpBar;
    UILabel ExpLabel;
    UILabel VipLevel;
    GameObject ChatMark;
    GameObject BagMark;
    GameObject AchievementMark;
    GameObject EquipMark;
    GameObject CardMark;
    GameObject FunctionMark;
    GameObject EquipLock;
    UILabel LockLevel_Equip;
    GameObject SuccessLock;
    UILabel LockLevel_Success;

    /// <summary>
    /// Filled in bind order with the labels of the cards, equip, bag, success and pokedex buttons;
    /// internal so other code can reach them.
    /// </summary>
    internal List<LanguageText> HideText = new List<LanguageText>();

    public UiMainTopPanel()
        : base()
    {
    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.TopBar;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    protected override void OnBindPanelElements()
    {
        PlayerName = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/PlayerName");
        GoldVal = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/Gold/GoldVal");
        // Gold and diamond labels each sit on the same object as a TweenScale, so RefreshGold and
        // RefreshDiamond can pulse the number they just set.
        TS_GoldVal = GameObjectUtil.FindChildComponent<TweenScale>(transform, "TopLeft/Gold/GoldVal");
        DiamondVal = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/Diamond/DiamondVal");
        TS_DiamondVal = GameObjectUtil.FindChildComponent<TweenScale>(transform, "TopLeft/Diamond/DiamondVal");
        Level = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/Label");
        ExpBar = GameObjectUtil.FindChildComponent<UISprite>(transform, "TopLeft/TeamExp/Sprite");
        ExpLabel = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/TeamExp/ExpLabel");
        menuBtn = GameObjectUtil.FindChildGO(transform, "MainMenu/Guide_TopBar_MenuBtn");
        menuCenterGo = GameObjectUtil.FindChildGO(transform, "MainMenu/Center");
        playerHead = GameObjectUtil.FindChildGO(transform, "TopLeft/PlayerHead");
        PlayerHeadTex = GameObjectUtil.FindChildComponent<UITexture>(transform, "TopLeft/PlayerHead/Icon&Seting/Texture");
        TeamTitleBox = GameObjectUtil.FindChildComponent<UITexture>(transform, "TopLeft/PlayerHead/Icon&Seting/TeamTitleBox");
        VipLevel = GameObjectUtil.FindChildComponent<UILabel>(transform, "TopLeft/PlayerHead/VipBtn/Label");
        homeBtn = GameObjectUtil.FindChildGO(transform, "TopLeft/HomeBtn");
        ChatMark = GameObjectUtil.FindChildGO(transform, "TopLeft/ChatBtn/mark");
        BagMark = GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_BagBtn/mark");
        AchievementMark = GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_SuccessBtn/mark");
        EquipMark = GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_EquipBtn/mark");
        CardMark = GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_CardsBtn/mark");
        FunctionMark = GameObjectUtil.FindChildGO(transform, "MainMenu/Guide_TopBar_MenuBtn/mark");
        HideText.Add(GameObjectUtil.FindChildComponent<LanguageText>(transform, "MainMenu/Center/Guide_TopBar_CardsBtn/Label"));
        HideText.Add(GameObjectUtil.FindChildComponent<LanguageText>(transform, "MainMenu/Center/Guide_TopBar_EquipBtn/Label"));
        HideText.Add(GameObjectUtil.FindChildComponent<LanguageText>(transform, "MainMenu/Center/Guide_TopBar_BagBtn/Label"));
        HideText.Add(GameObjectUtil.FindChildComponent<LanguageText>(transform, "MainMenu/Center/Guide_TopBar_SuccessBtn/Label"));
        HideText.Add(GameObjectUtil.FindChildComponent<LanguageText>(transform, "MainMenu/Center/Guide_TopBar_PokedexBtn/Label"));
        EquipLock = GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_EquipBtn/Locked");
        // The lock labels are looked up under their lock objects, so EquipLock and SuccessLock
        // must be bound before these lines.
        LockLevel_Equip = GameObjectUtil.FindChildComponent<UILabel>(EquipLock, "Label");
        SuccessLock = GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_SuccessBtn/Locked");
        LockLevel_Success = GameObjectUtil.FindChildComponent<UILabel>(SuccessLock, "Label");
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("TopLeft/HomeBtn/BackBtn").gameObject).onClick = OnBackBtn;
        MyEventListener.Get(transform.Find("TopLeft/HomeBtn/Guide_TopBar_HomeBtn").gameObject).onClick = OnHomeBtn;
        MyEventListener.Get(transform.Find("MainMenu/Center/Guide_TopBar_CardsBtn").gameObject).onClick = OnShowCard;
        MyEventListener.Get(transform.Find("MainMenu/Center/Guide_TopBar_BagBtn").gameObject).onClick = OnShowBag;
        MyEventListener.Get(transform.Find("MainMenu/Center/Guide_TopBar_EquipBtn").gameObject).onClick = OnShowEquip;
        MyEventListener.Get(transform.Find("TopLeft/ChatBtn").gameObject).onClick = OnShowChat;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "TopLeft/PlayerHead/Icon&Seting")).onClick = OnSetting;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "TopLeft/PlayerHead/VipBtn")).onClick = OnVIP;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_SuccessBtn")).onClick = OnTaskMission;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "MainMenu/Center/Guide_TopBar_PokedexBtn")).onClick = OnPokedex;
        // The menu button uses OnMenuClick, not a public delegate, so its toggle works without any
        // outside wiring.
        MyEventListener.Get(menuBtn).onClick = OnMenuClick;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "TopLeft/Gold/AddGold")).onClick = OnAddGold;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "TopLeft/Diamond/AddDiamond")).onClick = OnAddDiamond;
    }

    protected override void OnShowPanel()
    {
        RefreshData();
        CheckMark();
        menuCenterGo.SetActive(false);
        SetAllLock();
    }

    internal void SetAllLock() {
        ModuleOpenCfg cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Equip_Main.ToString());
        int level = PlayerData.playerVo.level;
        // The lock overlay shows while the module's minLevel exceeds the player level: minLevel 15
        // at level 12 shows it, level 15 hides it. The label is set even when hidden. The config
        // key is the ModuleType name string.
        EquipLock.SetActive(cfg.minLevel > level);
        LockLevel_Equip.text = Language.text("ui_main_openLv", cfg.minLevel);
        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Achievement.ToString());
        SuccessLock.SetActive(cfg.minLevel > level);
        LockLevel_Success.text = Language.text("ui_main_openLv", cfg.minLevel);
    }

    public void RefreshData()
    {
        RefreshPlayerName();
        RefreshPlayerIcon();
        RefreshLevel();
        RefreshVIPLevel();
        // RefreshData writes gold and diamonds without the scale pulse; RefreshGold and
        // RefreshDiamond add it.
        GoldVal.text = PlayerData.playerVo.gold.ToString();
        DiamondVal.text = PlayerData.playerVo.diamond.ToString();
    }

    public void RefreshVIPLevel()
    {
        VipLevel.text = "VIP " + PlayerData.playerVo.vipLevel;
    }

    public void RefreshLevel()
    {
        Level.text = "Lv " + PlayerData.playerVo.level;
        TeamExpCfg curCfg = BaseCfgHelper<TeamExpCfgHelper, TeamExpCfg>.instance.GetCfg(PlayerData.playerVo.level);
        // No experience config for the level shows a full bar and MAX. Otherwise the float cast
        // makes the fill a fraction, e.g. 450 of 600 gives 0.75.
        ExpBar.fillAmount = curCfg == null ? 1 : (float)PlayerData.playerVo.exp / curCfg.exp;
        ExpLabel.text = curCfg == null ? "MAX" : TextUtil.GetProgressText(PlayerData.playerVo.exp, curCfg.exp, false);
    }

    public void RefreshGold()
    {
        GoldVal.text = PlayerData.playerVo.gold.ToString();
        // Resetting before PlayForward restarts the pulse from its start, even when an earlier
        // pulse is still running or has finished.
        TS_GoldVal.ResetToBeginning();
        TS_GoldVal.PlayForward();
    }

    public void RefreshDiamond()
    {
        DiamondVal.text = PlayerData.playerVo.diamond.ToString();
        TS_DiamondVal.ResetToBeginning();
        TS_DiamondVal.PlayForward();
    }

    public void RefreshPlayerName()
    {
        PlayerName.text = PlayerData.playerVo.name;
    }

    public void RefreshPlayerIcon()
    {
        PlayerHeadTex.mainTexture = AssetMgr.LoadIcon(PlayerData.playerVo.icon);
        // A null or empty title clears the frame texture instead of loading one.
        TeamTitleBox.mainTexture = string.IsNullOrEmpty(PlayerData.playerVo.title) ? null : AssetMgr.LoadTexture(PlayerData.playerVo.title);
    }

    public void OnCameraClick(GameObject go)
    {
        if (!UIGuidePlayMgr.instance._isGuidePlaying)
        {
            if (menuCenterGo && go != menuBtn)
            {
                // The collapse runs one frame later, and menuCenterGo is checked again inside
                // because a destroyed Unity object compares false by then.
                TimerManager.instance.DoFrameOnce(1, () =>
               {
                   if (menuCenterGo)
                   {
                       menuCenterGo.SetActive(false);
                   }
               },false);
            }
        }
        else
        {
            // During a guide, an outside click collapses the menu only while the guide panel
            // itself is not showing.
            if (!UIManager.Instance.IsOnShowing(EPanelID.Guide) && menuCenterGo && go != menuBtn)
            {
                TimerManager.instance.DoFrameOnce(1, () =>
               {
                   if (menuCenterGo)
                   {
                       menuCenterGo.SetActive(false);
                   }
               },false);
            }
            // A click on CenterCircle also collapses the menu, except when the menu button is the
            // guide's current target, so the guide can still reach it.
            if (go.name.CompareTo("CenterCircle") == 0 && menuBtn.name.CompareTo(UIGuideUtil.CurButtonName) != 0)
            {
                TimerManager.instance.DoFrameOnce(1, () =>
                {
                    if (menuCenterGo)
                    {
                        menuCenterGo.SetActive(false);
                    }
                }, false);
            }
        }
    }

    void OnMenuClick(GameObject go)
    {
        bool isActive = menuCenterGo.activeSelf;
        menuCenterGo.SetActive(!isActive);
    }

    public void CheckMark()
    {
        // Only forwards to RedPointManager; each badge is switched through the Check*Mark methods
        // below.
        RedPointManager.instance.CheckMainTop();
    }

    public void CheckChatMark(bool status)
    {
        // Each Check*Mark method shows its badge when status is true and hides it when false.
        ChatMark.SetActive(status);
    }

    public void CheckBagMark(bool status)
    {
        BagMark.SetActive(status);
    }

    public void CheckAchievementMark(bool status)
    {
        AchievementMark.SetActive(status);
    }

    public void CheckEquipMark(bool status)
    {
        EquipMark.SetActive(status);
    }

    public void CheckCardMark(bool status)
    {
        CardMark.SetActive(status);
    }

    public void CheckFunctionMark(bool status)
    {
        FunctionMark.SetActive(status);
    }
}
