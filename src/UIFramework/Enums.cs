using UnityEngine;


namespace UIFramework
{
    /// <summary>
    /// Members take 0 to 7 in declaration order. MainCity is 0 and is the default.
    /// </summary>
    public enum UIPanelType
    {
        MainCity,
        Fixed,
        First,//一级，顶层
        TopBar,
        Secondary,
        Guide,
        Waiting,
        Dialog,
    }


    /// <summary>
    /// 页面显示的背景模式
    /// </summary>
    public enum UIPanelBgMode
    {
        /// <summary>
        /// After None (0), each mode pairs a transparent, opaque or blurred background with whether
        /// it takes events. The blurred pair lists NotEvent first: 5 is NotEvent and 6 is Event.
        /// </summary>
        None,
        TransparentBg_Event,    //透明，可事件
        TransparentBg_NotEvent, //透明不可事件
        NotTransparentBg_Event, //不透明，可事件
        NotTransparentBg_NotEvent,//不透明，不可事件
        IndistinctBg_NotEvent,//模糊，不可事件
        IndistinctBg_Event,//模糊,可事件

    }


    /// <summary>
    ///静态ID，页面资源管理ID
    /// </summary>
    public enum EPanelID
    {
        /// <summary>
        /// Invaild is 0, so an unset panel ID is Invaild and real panels start at 1. Every later ID
        /// is implicit, so inserting or removing a member renumbers all panels after it.
        /// </summary>
        Invaild=0,
        Waiting,
        PanelWaiting,

        Loading,//本地加载，可以进行更新
        LoadingScene,

        LoginServer,//服务器列表界面
        LoginUpdateLog,
        LoginAccount,

        MainCity, //主界面
        MainTopBar,

        CardLibrary,//卡牌库
        Card,       // 集卡            //和上面的相对应，可以根据cs文件夹的名称修改界面的名称
        CardChangeEquip,//集卡换装
        CardEvolution,//集卡进化
        CardDecompose,//卡牌分解
        Card_EquipRune,
        GetCard,//卡牌获取
        Bag,

        Dialog,
        OneBtnDialog,
        LabDialog,

        SaleNum,
        Copy,//副本入口
        CopyIntor,
        JJC,
        PresetTeam,
        JJCEmbattle,//竞技场排兵
        JJCFindEnemy,//竞技场寻找玩家
        JJCEnterBattle,//竞技场进入战斗

        Equip,      //装备界面
        EquipBase,    //装备基础部分
        EquipUpgrade,   //装备升级界面
        MadeEquipment,  //装备制作
        NewEquipBase, //制作得到的新装备
        StrengthenNote,//卡牌强化监狱
        Decompose,      //装备分解界面
     
                       
        BattleFiexd,//战斗背景
        BattleActorHp,//战斗中角色血量
        ActorTopFlag,//战斗卡牌头顶上的标记
        BattleDamage,//战斗伤害
        BattleTargetFlag,//选择目标标识
        BattleBackMenu,//战斗退出菜单



        JJCBattleResult,

        BattleWin,//战斗胜利界面
        BattleFail,//战斗失败界面
        BattleRecode,//战斗统计
        ReadyFight,
        FinishFight,
        
        BattlePrelude,//战斗开始结

        PlotDialogue,
        PlotBlackScene,//剧情对话

        BattleBigMerge,//必杀技信息
        BattleBigSuper,//必杀技信息

        TerrainEffect,


        Friend,
        FriendInfo,

        Chat,

        Welfare,//福利主界面
        Mail,//邮件
        OpenMail,//打开邮件

        Mining,//基因矿脉主界面
        Mining_BuyBomb,//基因矿脉购买炸弹
        Mining_Project,//基因矿脉进度
        Mining_UseBomb,//基因矿脉使用炸弹
        Mining_UseItem,//基因矿脉使用道具

        Common_GetItem,//获得道具

        Shop,//商城
        Shop_SellGoods,//商城售卖界面  //已经没用了
        
        Topup,//充值界面

        Treasure,//宝物界面
        TreasurePanel,
        Setting, //系统设置

        ChangeIcon,//头像更换
        ChangeName,//名字更换

        VIP,//VIP信息界面

        Achievement,//成就

        TimeActivity,//限时活动
        DiscountActivity,//打折活动

        Pokedex,//图鉴（暗黑）
        PokedexInfo,

        Guide,

        BattleCourse,

        GuildJoin,  //公会加入
        GuildCreate,  //公会创建
        GuildIcon,    //公会选头标
        Guild, //公会
        GuildNotice, //公会被邀请
        GuildManager, //公会管理界面
        GuildHeroGet, //公会择人
        GuildMyPiece,   //公会财务
        GuildPieceWant,  //公会碎片许愿
        GuildPieceGive, //公会碎片捐赠
        GuildEvent,//公会信件
        GuildBuild,//公会建设
        GuildActivity,//公会运营
        GuildBoss,//公会boss
        GuildTemple,//公会神庙(建设)
        GuildTree,//公会世界树（建设）
        GuildSmelt,//公会冶炼炉（建设）

        CreateRole,//创建角色界面
        SelectLanguage,//选择语言界面

        /// <summary>
        /// 竞技场排行榜
        /// </summary>
        JJCRank,
        /// <summary>
        /// 竞技场讨伐
        /// </summary>
        JJCBattlefield,
        /// <summary>
        ///训练场 
        /// </summary>
        TrainingCamp,
        /// <summary>
        /// 训练场预设队伍
        /// </summary>
        CampPresetTeam,
        /// <summary>
        /// 礼品
        /// </summary>
        GiftGm,

        CreateAccount,//创建账号界面
        AccountQuestion,//账号问题界面/忘记密码界面
        AccountChangePwd,//账号修改密码界面

        SettingAbout,//游戏设置关于界面
        SkillTips,
        
        JJCRule,//竞技场规则界面

        BuyCoin,  //购买金币界面
        GetReward,//任务奖励界面
        
        ItemDetails,//道具详细信息

        MiracleBattle,//奇迹之战
        MiracleRule,//奇迹之战规则
        MiracleFinded,//奇迹之战占卜界面

        RewardPreview,// 探险奖励预览

        Notice,//系统公告界面
        CardChangePiece,//集卡换碎片
        Escort,//护送主界面
        ChooseCar,//选车
        EscortLoot,//劫持
        EscortPresetTeam,//护送预设队伍
        EscortFight,//护送战斗界面
        EscortEvent,//集卡事件

        LevelUp,//玩家升级

        TeamCopy,//组队副本
        TCopyInfo,//组队副本信息
        TCopyRoom,//组队副本房间
        TCopyPreset,//组队副本预设队伍

        JJCMenu,//竞技场菜单
        JJCRanking,//排位竞技场
        JJCRankingRule,//排位竞技场规则
        JJCRankRecode,//排位竞技场记录

        Operate,//运营活动

        CopyActivityDoor,//活动副本入口
        CopyActivity,//活动副本
        /// <summary>
        /// New IDs added after this one leave every existing number unchanged.
        /// </summary>
        ChooseDifficulty,//选择难度
    }
}
