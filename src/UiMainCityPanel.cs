/*
 * Main city screen. It finds its child objects by fixed hierarchy paths and attaches public click
 * delegates to its buttons. On each show it refreshes red points, the guide, music, side buttons,
 * module lock overlays, a random tip and the Miracle effect. Lock overlays compare the player's
 * level with each module's configured minimum. The holiday activity button schedules a check for
 * its own start time. AddDelegate reuses Activity1, Activity2 and Btn_Novice as found in
 * OnBindPanelElements.
 */
using System.Collections.Generic;
using ProtoDef;
using System;
using UnityEngine;
using UIFramework;
using Logic;
using SignMsg;

public class UiMainCityPanel : UIBasePanel
{
    /// <summary>
    /// Click handlers for the screen's buttons, attached to them in AddDelegate.
    /// </summary>
    public UIEventListener.VoidDelegate OnCopyBtn;
    public UIEventListener.VoidDelegate OnJJCBtn;
    public UIEventListener.VoidDelegate OnFriendBtn;
    public UIEventListener.VoidDelegate OnWekfare;
    public UIEventListener.VoidDelegate OnMail;
    public UIEventListener.VoidDelegate OnMining;
    public UIEventListener.VoidDelegate OnShop;
    public UIEventListener.VoidDelegate OnTopup;
    public UIEventListener.VoidDelegate OnGetCard;
    public UIEventListener.VoidDelegate OnTimeTreasure;
    public UIEventListener.VoidDelegate OnDiscountActivity;
    public UIEventListener.VoidDelegate OnGuild;
    public UIEventListener.VoidDelegate OnJJCRank;
    public UIEventListener.VoidDelegate OnTraining;
    public UIEventListener.VoidDelegate OnGmBtn;
    public UIEventListener.VoidDelegate OnMiracle;
    public UIEventListener.VoidDelegate OnFirstTopup;
    public UIEventListener.VoidDelegate OnNovice;
    public UIEventListener.VoidDelegate OnEscort;
    public UIEventListener.VoidDelegate OnTips;
    public UIEventListener.VoidDelegate OnTeamCopy;
    public UIEventListener.VoidDelegate OnActivityCopy;

    public UIEventListener.VoidDelegate OnOperate;

    /// <summary>
    /// Red-point marks, shown or hidden through the Set...Mark setters below.
    /// </summary>
    internal GameObject FriendMark;
    internal GameObject MailMark;
    internal GameObject MiningMark;
    internal GameObject WelfareMark;

    internal GameObject GuildMark;
    /// <summary>
    /// Each unlockable module has a Locked overlay and a label inside it naming the unlock level.
    /// The overlay shows while the player's level is below the module's configured minimum.
    /// SetAllLock fills both.
    /// </summary>
    GameObject GuildLock;
    UILabel LockLevel_Guild;

    GameObject MiracleLock;
    UILabel LockLevel_Miracle;
    /// <summary>
    /// Opening effect on the Miracle entry, toggled by SetMircaleOpenState.
    /// </summary>
    GameObject FX_kaiqi;

    GameObject MiningLock;
    UILabel LockLevel_Mining;

    GameObject TrainingLock;
    UILabel LockLevel_Train;

    GameObject EscortLock;
    UILabel LockLevel_Escort;

    GameObject ArenaLock;
    UILabel LockLevel_Arena;

    GameObject FriendLock;
    UILabel LockLevel_Friend;

    GameObject RankLock;
    UILabel LockLevel_Rank;

    GameObject TeamCopyLock;
    UILabel LockLevel_TeamCopy;

    GameObject ActivityCopyLock;
    UILabel LockLevel_ActivityCopy;

    /// <summary>
    /// Buttons laid out by OtherBtnGrid. Each change to their visibility asks the grid to
    /// reposition, so hidden buttons leave no gap.
    /// </summary>
    GameObject Btn_Novice;
    GameObject Btn_FirstTopup;
    UIGrid OtherBtnGrid;

    internal UIGrid activityGrid;

    GameObject Activity1;
    GameObject Activity2;

    /// <summary>
    /// Tip character: ShowTips swaps its label text and plays its animation.
    /// </summary>
    Animation TipsAnimation;
    UILabel TipsText;

    /// <summary>
    /// Finds every child by a fixed path under this transform, so renaming or moving an object in
    /// the prefab breaks the matching lookup. Also flags the player as being in the main city.
    /// </summary>
    protected override void OnBindPanelElements()
    {
        PureSingleton<UIMainCityUtil>.instance.IsInMainCity = true;

        FriendMark = GameObjectUtil.FindChildGO(transform, "BottomBar/MenuBottom/Center/Guide_Main_FriendsBtn/mark");
        MailMark = GameObjectUtil.FindChildGO(transform, "BottomBar/MenuBottom/Center/MailBtn/mark");

        WelfareMark = GameObjectUtil.FindChildGO(transform, "BottomBar/MenuBottom/Center/WelfareBtn/mark");
        MiningMark = GameObjectUtil.FindChildGO(transform, "Guide_Main_Mining/mark");
        GuildMark = GameObjectUtil.FindChildGO(transform, "Guide_Main_Guild/mark");
        activityGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "TopupActivityPanel/Grid");
        Activity1 = GameObjectUtil.FindChildGO(transform, "TopupActivityPanel/Grid/Activity1");
        Activity2 = GameObjectUtil.FindChildGO(transform, "TopupActivityPanel/Grid/Activity2");

        // Both activity updates run here because they need Activity1, Activity2 and activityGrid,
        // which are found just above.
        UpdateActivity1State();
        UpdateActivity2State();
        // The GM button is hidden on every bind, though AddDelegate still attaches OnGmBtn to it.
        GameObjectUtil.FindChildGO(transform, "GmBtn").gameObject.SetActive(false);

        GuildLock = GameObjectUtil.FindChildGO(transform, "Guide_Main_Guild/Locked");
        // Each lock label is searched for under its Locked object, not under the panel root.
        LockLevel_Guild = GameObjectUtil.FindChildComponent<UILabel>(GuildLock, "Label");

        MiracleLock = GameObjectUtil.FindChildGO(transform, "Guide_Main_Miracle/Locked");
        LockLevel_Miracle = GameObjectUtil.FindChildComponent<UILabel>(MiracleLock, "Label");
        FX_kaiqi = GameObjectUtil.FindChildGO(transform, "Guide_Main_Miracle/FX_kaiqi");

        MiningLock = GameObjectUtil.FindChildGO(transform, "Guide_Main_Mining/Locked");
        LockLevel_Mining = GameObjectUtil.FindChildComponent<UILabel>(MiningLock, "Label");

        TrainingLock = GameObjectUtil.FindChildGO(transform, "Guide_Main_Training/Locked");
        LockLevel_Train = GameObjectUtil.FindChildComponent<UILabel>(TrainingLock, "Label");

        EscortLock = GameObjectUtil.FindChildGO(transform, "Guide_Main_Husong/Locked");
        LockLevel_Escort = GameObjectUtil.FindChildComponent<UILabel>(EscortLock, "Label");

        ArenaLock = GameObjectUtil.FindChildGO(transform, "BottomBar/MenuLeft/Guide_Main_JJCBtn/Locked");
        LockLevel_Arena = GameObjectUtil.FindChildComponent<UILabel>(ArenaLock, "Label");

        FriendLock = GameObjectUtil.FindChildGO(transform, "BottomBar/MenuBottom/Center/Guide_Main_FriendsBtn/Locked");
        LockLevel_Friend = GameObjectUtil.FindChildComponent<UILabel>(FriendLock, "Label");

        RankLock = GameObjectUtil.FindChildGO(transform, "BottomBar/MenuBottom/Center/RakingBtn/Locked");
        LockLevel_Rank = GameObjectUtil.FindChildComponent<UILabel>(RankLock, "Label");

        TeamCopyLock = GameObjectUtil.FindChildGO(transform, "Guide_Main_TeamCopy/Locked");
        LockLevel_TeamCopy = GameObjectUtil.FindChildComponent<UILabel>(TeamCopyLock, "Label");

        ActivityCopyLock = GameObjectUtil.FindChildGO(transform, "Guide_Main_ActivityCopy/Locked");
        LockLevel_ActivityCopy = GameObjectUtil.FindChildComponent<UILabel>(ActivityCopyLock, "Label");

        OtherBtnGrid = GameObjectUtil.FindChildComponent<UIGrid>(transform, "OtherBtn/Grid");
        Btn_Novice = GameObjectUtil.FindChildGO(transform, "OtherBtn/Grid/Guide_MAin_NewPlayer");
        Btn_FirstTopup = GameObjectUtil.FindChildGO(transform, "OtherBtn/Grid/FirstTopUp");

        TipsAnimation = GameObjectUtil.FindChildComponent<Animation>(transform, "Linghangyuan");
        TipsText = GameObjectUtil.FindChildComponent<UILabel>(transform, "Linghangyuan/TipsSay/Label");
    }

    /// <summary>
    /// Shows the holiday activity between the configured start and end times. It also re-arms a
    /// timer so the button appears once the start time arrives.
    /// </summary>
    void UpdateActivity2State()
    {
        var nowtime = TimerUtils.GetServerTime();
        DateTime openTime = Convert.ToDateTime(WorldRule.holiday_start_time);
        DateTime end = Convert.ToDateTime(WorldRule.holiday_end_time);
        // Adding one day makes the end date inclusive: an end string with no time part parses to
        // midnight, so the button stays up through that whole day.
        end = end.AddDays(1);

        // Without the activity object there is nothing to show and no timer is set.
        if (Activity2 == null)
        {
            return;
        }

        // Both bounds are strict: the button is hidden at exactly the start moment and at exactly
        // the end-plus-one-day moment.
        Activity2.SetActive((end - nowtime).TotalSeconds > 0 && (nowtime-openTime).TotalSeconds>0);
        activityGrid.repositionNow = true;
        // Asks the timer manager to drop a pending run of this method before deciding whether to
        // schedule another.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(UpdateActivity2State));

        // Only a future start is scheduled. The delay adds 100 ms so the run lands after the start
        // and the strict check passes. It is capped at 86,400,000 ms (one day), which keeps the
        // int cast in range. A start 90 s away gives 90,100 ms; one three days away gives a
        // one-day wait that reschedules itself. No timer is set for the end time.
        TimeSpan deltatime = openTime - nowtime;
        if(deltatime.TotalSeconds>0)
        TimerBaseManager<TimerManager>.instance.DoOnce((int)Math.Min(deltatime.TotalSeconds*1000+100, 86400000), new Handler(UpdateActivity2State));
    }

    /// <summary>
    /// Can be called from outside the class. Like UpdateActivity2State, it asks activityGrid to
    /// reposition after changing visibility.
    /// </summary>
    internal void UpdateActivity1State()
    {
        Activity1.SetActive(PureSingleton<UIActivityDataMgr>.instance.RandomActivityOpen);
        activityGrid.repositionNow = true;
    }

    /// <summary>
    /// Registers this panel as the main city type with no background mode.
    /// </summary>
    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.MainCity;
        m_PanelProperty.bgMode = UIPanelBgMode.None;
    }

    /// <summary>
    /// Copies each public delegate's current value into its button's listener, so a delegate
    /// assigned after this call never reaches the button.
    /// </summary>
    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BottomBar/MenuLeft/Guide_Main_CopyBtn")).onClick = OnCopyBtn;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BottomBar/MenuLeft/Guide_Main_JJCBtn")).onClick = OnJJCBtn;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BottomBar/MenuBottom/Center/Guide_Main_FriendsBtn")).onClick = OnFriendBtn;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BottomBar/MenuBottom/Center/WelfareBtn")).onClick = OnWekfare;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BottomBar/MenuBottom/Center/MailBtn")).onClick = OnMail;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Guide_Main_Mining")).onClick = OnMining;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Guide_Main_Guild")).onClick = OnGuild;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BottomBar/MenuBottom/Center/RakingBtn")).onClick = OnJJCRank;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Guide_Main_Training")).onClick = OnTraining;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Guide_Main_Miracle")).onClick = OnMiracle;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Guide_Main_Husong")).onClick = OnEscort;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Guide_Main_ActivityCopy")).onClick = OnActivityCopy;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Guide_Main_TeamCopy")).onClick = OnTeamCopy;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "BottomBar/MenuBottom/Center/StoreBtn")).onClick = OnShop;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "TopupActivityPanel/Topup")).onClick = OnTopup;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "TopupActivityPanel/Guild_Main_GetCard")).onClick = OnGetCard;
        // These three reuse objects found in OnBindPanelElements, so binding must have run before
        // this.
        MyEventListener.Get(Activity2).onClick = OnTimeTreasure;
        MyEventListener.Get(Activity1).onClick = OnDiscountActivity;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "GmBtn")).onClick = OnGmBtn;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "OtherBtn/Grid/FirstTopUp")).onClick = OnFirstTopup;
        MyEventListener.Get(Btn_Novice).onClick = OnNovice;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Linghangyuan")).onClick = OnTips;

        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "OtherBtn/Grid/Guide_MAin_Operate")).onClick = OnOperate;
    }

    /// <summary>
    /// Refreshes what can change while the screen is hidden: red points, guide, music and side
    /// buttons, then lock overlays, a new tip and the Miracle effect.
    /// </summary>
    protected override void OnShowPanel()
    {
        CheckAllState();
        SetAllLock();

        SetTipsText();

        // Missing Miracle info counts as closed, so the opening effect stays off.
        if(PureSingleton<UIMiracleDataMgr>.instance.miracleInfo ==null)
        {
            SetMircaleOpenState(false);
        }
        else
        {
            SetMircaleOpenState(PureSingleton<UIMiracleDataMgr>.instance.miracleInfo.isOpen);
        }
    }

    /// <summary>
    /// For each module, it looks up the open config by ModuleType name and shows the lock when
    /// minLevel is above the player's level. For example, minLevel 20 at level 15 shows the lock,
    /// labelled from ui_main_openLv with 20; at level 20 it hides. The label is set even when the
    /// lock is hidden. Needs PlayerData.playerVo and every config to be present.
    /// </summary>
    public void SetAllLock()
    {
        ModuleOpenCfg cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Guild_Main.ToString());
        int level = PlayerData.playerVo.level;
        GuildLock.SetActive(cfg.minLevel > level);
        LockLevel_Guild.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.MiracleFight.ToString());
        MiracleLock.SetActive(cfg.minLevel > level);
        LockLevel_Miracle.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Mining_Main.ToString());
        MiningLock.SetActive(cfg.minLevel > level);
        LockLevel_Mining.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Training.ToString());
        TrainingLock.SetActive(cfg.minLevel > level);
        LockLevel_Train.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Escort.ToString());
        EscortLock.SetActive(cfg.minLevel > level);
        LockLevel_Escort.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Arena.ToString());
        ArenaLock.SetActive(cfg.minLevel > level);
        LockLevel_Arena.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Friend.ToString());
        FriendLock.SetActive(cfg.minLevel > level);
        LockLevel_Friend.text = Language.text("ui_main_openLv", cfg.minLevel);

        // The ranking button's lock follows the Honor module's config.
        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Honor.ToString());
        RankLock.SetActive(cfg.minLevel > level);
        LockLevel_Rank.text = Language.text("ui_main_openLv", cfg.minLevel);

        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.TeamCopy.ToString());
        TeamCopyLock.SetActive(cfg.minLevel > level);
        LockLevel_TeamCopy.text = Language.text("ui_main_openLv", cfg.minLevel);

        // The activity copy lock follows the Copy_Association config.
        cfg = BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.GetCfg(ModuleType.Copy_Association.ToString());
        ActivityCopyLock.SetActive(cfg.minLevel > level);
        LockLevel_ActivityCopy.text = Language.text("ui_main_openLv", cfg.minLevel);
    }

    /// <summary>
    /// Runs all red-point checks and the guide step for returning to the main city. It plays
    /// background music only if this object has a BackGroundMusic component, then updates the
    /// novice and first top-up buttons.
    /// </summary>
    internal void CheckAllState()
    {
        PureSingleton<RedPointManager>.instance.CheckAll();

        PureSingleton<UIGuideDataMgr>.instance.BackMainCityStartGuide();

        BackGroundMusic backMusic = this.GetComponent<BackGroundMusic>();
        if (backMusic != null)
        {
            backMusic.PlayMusic();
        }
        CheckNoviceBtn();
        FristTopupCheck();
    }

    /// <summary>
    /// Setters for the red-point marks; each needs OnBindPanelElements to have found its mark
    /// first.
    /// </summary>
    internal void SetMailMark(bool status)
    {
        MailMark.SetActive(status);
    }

    internal void SetFriendMark(bool status)
    {
        FriendMark.SetActive(status);
    }

    internal void SetMiningMark(bool status)
    {
        MiningMark.SetActive(status);
    }

    internal void SetWelfareMark(bool status)
    {
        WelfareMark.SetActive(status);
    }

    internal void SetGuildMark(bool status)
    {
        GuildMark.SetActive(status);
    }

    /// <summary>
    /// Shows the novice button only when the task data has a NoviceWelfare entry whose list is
    /// non-null and non-empty. A missing dictionary, a missing key, a null list or an empty list
    /// all hide it.
    /// </summary>
    internal void CheckNoviceBtn()
    {
        
        // Looks the button up again when the field is still null.
        if (Btn_Novice == null)
        {
            Btn_Novice = GameObjectUtil.FindChildGO(transform, "OtherBtn/Grid/Guide_MAin_NewPlayer");
        }

        if (PureSingleton<UITaskDataMgr>.instance.TaskDic == null || !(PureSingleton<UITaskDataMgr>.instance.TaskDic).ContainsKey(TaskType.NoviceWelfare))
        {
            Btn_Novice.SetActive(false);
        }
        else
        {
            List<UITaskNetVo.TaskVo> taskList = PureSingleton<UITaskDataMgr>.instance[TaskType.NoviceWelfare];
            if (taskList==null)
            {
                Btn_Novice.SetActive(false);
            }
            else
            {
                Btn_Novice.SetActive(PureSingleton<UITaskDataMgr>.instance[TaskType.NoviceWelfare].Count > 0);
            }
        }
        // Repositions after every outcome, because hiding a grid child leaves a gap until the grid
        // is laid out again.
        OtherBtnGrid.repositionNow = true;
    }

    internal void FristTopupCheck()
    {
        // Only a FirstChargeStatus of 2 hides the first top-up button; any other value shows it.
        Btn_FirstTopup.SetActive(PureSingleton<UISignDataMgr>.instance.FirstChargeStatus != 2);
        OtherBtnGrid.repositionNow = true;
    }

    internal void SetMircaleOpenState(bool state)
    {
        FX_kaiqi.SetActive(state);
    }

    internal void ShowTips()
    {
        // Does nothing while the tip animation is playing, so the text never changes
        // mid-animation.
        if (TipsAnimation.isPlaying)
            return;

        SetTipsText();
        TipsAnimation.Play();
    }

    void SetTipsText()
    {
        // Takes a random entry from the tips config for the label.
        TipsText.text = BaseCfgHelper<TipsCfgHelper, TipsCfg>.instance.GetRandom();
    }
}
