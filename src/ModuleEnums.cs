/// <summary>
/// Values are set explicitly, so reordering members keeps their numbers. No member is 0, so a field
/// left at its default value matches none of them.
/// </summary>
public enum ModuleType
{
    CardLibrary = 1,
    CardPiece = 2,
    CardMain_Equip = 3,
    CardMain_UpLevel = 4,
    CardMain_Evolution = 5,
    CardMain_SkillUpLv = 6,
    CardEvolution = 7,
    Setting_Player = 8,
    Setting_System = 9,
    Setting_ChangeName = 10,
    Setting_ChangeHead = 11,
    Setting_ChangeTitle = 12,
    Map_PlotLine = 13,
    Map_StroyLine = 14,
    Mining_Main = 15,
    Mining_SweepMine = 16,
    Bag = 17,
    Equip_Main = 18,
    Equip_MadeEquip = 19,
    Equip_LevelUp = 20,
    Equip_Decompose = 21,
    Activity_RandomGift = 22,
    Activity_TimeTreasure = 23,
    Treasure = 24,
    Arena = 25,
    Training = 26,
    Guild_Main = 27,
    Guild_Boss = 28,
    Friend = 29,
    Chat = 30,
    Welfare = 31,
    EMail = 32,
    Achievement = 33,
    Honor = 34,
    Pokedex = 35,
    Shop_Normal = 36,
    Shop_Arena = 37,
    Shop_Training = 38,
    Shop_Guild = 39,
    Shop_Friend = 40,
    Shop_VIP = 41,
    Bag_Compose = 42,
    MiracleFight = 43,
    Escort = 44,
    TopUp = 45,
    VIPTreasure = 46,
    Activity_buy = 47,
    Card_Gem = 48,
    Copy_Association = 49,
    Copy_Train = 50,
    Copy_Crystal = 51,
    /// <summary>
    /// Numbers jump from 51 to 55 here, so 52 to 54 belong to no member.
    /// </summary>
    TeamCopy = 55,
    UI_Main_PWJJC = 56,
}

/// <summary>
/// No explicit values, so Use is 0 and Sell is 1. Adding a member before Sell changes Sell's
/// number.
/// </summary>
public enum SendType
{
	Use,
    Sell,
}

/// <summary>
/// 物品类型
/// </summary>
public enum SellType
{
    //物品
    Item,
    //卡牌
    Card,
}

/// <summary>
/// none is 0, so a field of this type that was never assigned reads as none.
/// </summary>
public enum TransferType
{
    none,
    //转生重
    transfer,
    /// <summary>
    /// Implicit value 2. It follows transfer, which is 1.
    /// </summary>
    notTransfer
}


/// <summary>
/// Open is 0 and is the default, so a zero or unassigned flag reads as open. The others are 1 to 3
/// in declaration order.
/// </summary>
public enum OpenFlag
{
    Open,
    Low_Level,
    Low_VipLevel,
    High_Level,
}
/// <summary>
/// 转换后的转移物品类型标识符
/// </summary>
public enum MoneyType
{
    /// <summary>
    /// Numbering starts at 1, so the default value 0 is not a currency and matches no member.
    /// </summary>
    Gold = 1,
    Diamonds = 2,
    Medal = 3,
    Point = 4,
    Power = 5,

    /// <summary>
    /// Values run from 1 to 11 without a gap, so a new currency can take 12 without clashing.
    /// </summary>
    SkillPoint = 6,
    GuildPoint = 7,
    FriendPoint = 8,
    TrainPoint = 9,
    TeamExp = 10,
    VIPExp = 11,
}

/// <summary>
/// 符文类型
/// </summary>
public enum RuneType
{
    /// <summary>
    /// Implicit values from 0 (Atk) to 4 (CRI). Inserting a member shifts every later number.
    /// </summary>
    Atk,
    Def,
    HPMP,
    DEXEVA,
    CRI,
}

/// <summary>
/// Curr is 0 and is the default. Seven is 1.
/// </summary>
public enum SevenType
{
    Curr,
    Seven,
}

/// <summary>
/// NeedVerification is 0, so an unassigned value asks for verification.
/// </summary>
public enum VerificationType
{
    NeedVerification,
    NonVerification,
}


/// <summary>
/// 后台操作活动
/// </summary>
public enum UIOperateType
{
    /// <summary>
    /// 七日签到
    /// </summary>
    SevenSign,
    /// <summary>
    /// 集卡募欧气
    /// </summary>
    Card,
    /// <summary>
    /// 累计充值
    /// </summary>
    CumulativeTopUp,
    /// <summary>
    /// 累计消费
    /// </summary>
    CumulativeCost,
    /// <summary>
    /// 活动1
    /// </summary>
    Activity1,
    /// <summary>
    /// 活动2
    /// </summary>
    Activity2,
    /// <summary>
    /// 兑换码
    /// </summary>
    RedeemCode,
}

///<summary>
/// 后台活动操作命令
/// </summary>
public enum OperateCmd
{
    /// <summary>
    /// 请求分类活动信息
    /// </summary>
    CUMULATIVEACTIVTY = 1,
    /// <summary>
    /// Explicit codes. These three are declared without doc comments but still take 2 to 4.
    /// </summary>
    SEVENATIVEACTIVTY = 2,
    MOTHCARDACTIVITY = 3,
    FESTIVALACTIVITY = 4,
    /// <summary>
    /// 领取累计消费奖励
    /// </summary>
    GETCUMULATIVEREWARD = 5,
    /// <summary>
    /// 领取七日奖励
    /// </summary>
    GETSEVENACTIVITYREWARD = 6,
    /// <summary>
    /// 领取集卡奖励
    /// </summary>
    GETMECARD = 8,
    /// <summary>
    /// 节日活动奖励领取
    /// </summary>
    FESTIVALACTIVITYREWARD = 9,
    /// <summary>
    /// The codes above skip from 6 to 8, so 7 is used by no member. This one takes 10, after
    /// FESTIVALACTIVITYREWARD at 9.
    /// </summary>
    GETREDEEMCODEREWARD = 10,
    /// <summary>
    /// 购买集卡
    /// </summary>
    BUYMECARD = 10001,
    /// <summary>
    /// 状态推动
    /// </summary>
    PUSH_ACTIVITY_STATUS = 10002,
}

/// <summary>
/// Implicit values: None 0, ARENASHOP 1, TRAINSHOP 2, GOLDSHOP 3, GUILDSHOP 4. An unassigned value
/// reads as None.
/// </summary>
public enum ShopType 
{
    None,
    /// <summary>
    /// 竞技场商店
    /// </summary>
    ARENASHOP,
    /// <summary>
    /// 修炼商店
    /// </summary>
    TRAINSHOP,
    /// <summary>
    /// 材料商店
    /// </summary>
    GOLDSHOP,
    /// <summary>
    /// 公会商店
    /// </summary>
    GUILDSHOP
}

/// <summary>
/// 奖励类型
/// </summary>
public enum TaskType
{
    /// <summary>
    /// 新手礼包
    /// </summary>
    NoviceWelfare = 1,
    /// <summary>
    /// 成就
    /// </summary>
    Achievement,
    /// <summary>
    /// 每日任务
    /// </summary>
    EveryDay
}

/// <summary>
/// 任务状态
/// </summary>
public enum TaskState
{
    /// <summary>
    /// Values rise in the order a task moves through: 0 doing, 1 finished, 2 reward taken.
    /// Reordering would break any comparison by number.
    /// </summary>
    Doing = 0,
    Finished,
    WasGot
}

/// <summary>
/// 后台任务命令
/// </summary>
public enum TaskCmd
{
    /// <summary>
    /// 请求奖励列表信息
    /// </summary>
    GET_TASK_LIST = 1,
    /// <summary>
    /// 领取任务
    /// </summary>
    GET_TASK_REWARD = 2,
    /// <summary>
    /// 任务完成（任务推送）
    /// </summary>
    PUSH_TASK_FINISH = 10001,
    /// <summary>
    /// 任务值改变推送
    /// </summary>
    PUSH_TASK_VALUE = 10002,
}

/// <summary>
/// 签到命令
/// </summary>
public enum QiandaoCmd
{
    /// <summary>
    /// 请求签到
    /// </summary>
    QIANDAO = 1,
    /// <summary>
    /// 请求补签
    /// </summary>
    BUQIAN = 2,
    /// <summary>
    /// 请求签到信息 
    /// </summary>
    QIANDAO_INFO = 3,
    /// <summary>
    /// 领取累计签到奖励
    /// </summary>
    GET_LEIJI_REWARD = 4,
    /// <summary>
    /// 请求首充领取奖励状态
    /// </summary>
    FRIST_CHARGE_STATUS = 5,
    /// <summary>
    /// 领取首充奖励
    /// </summary>
    GET_FRIST_CHARGE_REWARD = 6,
}

/// <summary>
/// ui聊天命令
/// </summary>
public enum UIChatCmd
{
    /// <summary>
    /// 聊天
    /// </summary>
    Chat = 1,
    /// <summary>
    /// 请求聊天记录
    /// </summary>
    GET_CHAT_LIST = 2,
}

/// <summary>
/// 聊天频道
/// </summary>
public enum UIChannelType
{
    /// <summary>
    /// 普通
    /// </summary>
    General,
    /// <summary>
    /// 世界
    /// </summary>
    World,
    /// <summary>
    /// 私人
    /// </summary>
    Private,
    /// <summary>
    /// 公会
    /// </summary>
    Union,
}


/// <summary>
/// 好友界面界面
/// </summary>
public enum UIFriendView
{
    /// <summary>
    /// 我的好友
    /// </summary>
    MyFriend,
    /// <summary>
    /// 推荐好友
    /// </summary>
    RecommendFriend,
    /// <summary>
    /// 申请我的
    /// </summary>
    MyApplication,
    /// <summary>
    /// 我申请的
    /// </summary>
    FromMeApplication
}

/// <summary>
/// 商城前面
/// </summary>
public enum UIShopTap
{
    /// <summary>
    /// 通用
    /// </summary>
    Common,
    /// <summary>
    /// 战术
    /// </summary>
    Tactics,
    /// <summary>
    /// 训练
    /// </summary>
    Train,
    /// <summary>
    /// 公会
    /// </summary>
    Guild
}

/// <summary>
/// 后台护送命令
/// </summary>
public enum UIEscortCmd
{
    /// <summary>
    /// 刷新
    /// </summary>
    REFRESH = 1,
    /// <summary>
    /// 查看奇异装置
    /// </summary>
    GADGET,
    /// <summary>
    /// 护送完成
    /// </summary>
    CONVOY_FINISH,
    /// <summary>
    /// 查看每日跳转装置
    /// </summary>
    BUG_GADGET_NUM,
    /// <summary>
    /// 护送
    /// </summary>
    CONVOY,
    /// <summary>
    /// 卡车每日可护送数量
    /// </summary>
    BUG_CONVOY_NUM,
    /// <summary>
    /// 请求护送车信息
    /// </summary>
    GET_CONVOY_INFO,
    /// <summary>
    /// 查看猫车信息
    /// </summary>
    CHOOSE_CAT_INFO,
    /// <summary>
    /// 查看护送记录
    /// </summary>
    GET_CONVOY_RECORD,
}

/// <summary>
/// 充值页面标识
/// </summary>
public enum SiteType
{
    //充值界面
    Topup = 1,
    //活动界面
    Activity = 2,
}


/// <summary>
/// 福利界面类型
/// </summary>
public enum UIWelfareType
{
    /// <summary>
    /// 首充
    /// </summary>
    FirstTopup,
    /// <summary>
    /// 签到
    /// </summary>
    Sign,
    /// <summary>
    /// 累计充值
    /// </summary>
    TopUp,
    /// <summary>
    /// 资金爆表
    /// </summary>
    GrowthFund,
    /// <summary>
    /// 兑换
    /// </summary>
    Exchange,
    /// <summary>
    /// 新手福利
    /// </summary>
    NoviceWelfare,
    /// <summary>
    /// 每日任务
    /// </summary>
    EveryDayTask
}

/// <summary>
/// 后台福利命令
/// </summary>
public enum WelfareCmd
{
    /// <summary>
    /// 请求充值活动信息
    /// </summary>
    GET_INFO = 1,
    /// <summary>
    /// 领取累计充值奖励
    /// </summary>
    GET_CHARGE_REWARD,
    /// <summary>
    /// 领取累计充值奖励
    /// </summary>
    GET_CUMULATIVECHARGE_REWARD,
    /// <summary>
    /// 获取兑换信息
    /// </summary>
    GET_EXCHANGE_INFO,
    /// <summary>
    /// 兑换
    /// </summary>
    EXCHANGE,
    /// <summary>
    /// 刷新兑换
    /// </summary>
    refresh_exchange,
    /// <summary>
    /// 购买资金
    /// </summary>
    BUY_FUND,
    /// <summary>
    /// 请求资金信息
    /// </summary>
    GET_FUND_INFO,
    /// <summary>
    /// 领取个人资金奖励
    /// </summary>
    GET_PERSON_FUND_REWARD,
    /// <summary>
    /// 领取全服资金奖励
    /// </summary>
    GET_SERVER_FUND_REWARD,
}

/// <summary>
/// 后台公会命令
/// </summary>
public enum UIGuildCmd
{
    /// <summary>
    /// 创建公会
    /// </summary>
    CREATE_UNION = 1,
    /// <summary>
    /// 获取公会信息
    /// </summary>
    GET_UNION_INFO,
    /// <summary>
    /// 获取公会列表
    /// </summary>
    GET_UNION_LIST = 4,
    /// <summary>
    /// 获取申请列表
    /// </summary>
    GET_APPLY_LIST,
    /// <summary>
    /// 接受申请
    /// </summary>
    ACCEPT_APPLY,
    /// <summary>
    /// 申请公会
    /// </summary>
    APPLY_UNION,
    /// <summary>
    /// 搜索公会
    /// </summary>
    SEARCH_UNION,
    /// <summary>
    /// 退出公会
    /// </summary>
    EXIT_UNION,
    /// <summary>
    /// 设置公会公告
    /// </summary>
    SET_NOTICE,
    /// <summary>
    /// 设置公会图标
    /// </summary>
    SET_ICON,
    /// <summary>
    /// 设置入会条件
    /// </summary>
    SET_APP_CONDITION,
    /// <summary>
    /// 踢出公会成员
    /// </summary>
    KICK_MENEBER,
    /// <summary>
    /// 设置职位
    /// </summary>
    SET_POSITION,
    /// <summary>
    /// 切磋
    /// </summary>
    NEGOTIABLE,
    /// <summary>
    /// 我请求
    /// </summary>
    MY_REQUEST_GIVE_INFO = 17,
    /// <summary>
    /// 请求列表
    /// </summary>
    REQUEST_LIST,
    /// <summary>
    /// 赠送物品
    /// </summary>
    GIVE_ITEM,
    /// <summary>
    /// 接受赠礼物
    /// </summary>
    RECIVE_GIVE,
    /// <summary>
    /// 添加请求
    /// </summary>
    ADD_REQUEST,
    /// <summary>
    /// 获取公会信件列表
    /// </summary>
    GET_EVENT_LIST,
    //建设公会
    ADD_UNION_LEVEL,
    //添加石头
    ADD_PICK,
    //得到公会建设信息
    GET_UNION_TREE_INFO,
    //每日领奖
    UPDATE_WORLD_TREE,
    //浇水
    ADD_WATER_FERTILIZED,
    //使用炼钢炉
    REQUEST_USE_SMELTE,
    //领奖
    REQUEST_GET_SMELTE_REWARD,
    //得到炼钢炉信息 
    GET_SMELTE_INFO,
    //更新炼钢炉
    REQUEST_UPDATE_SMELTE,
    //升级神庙
    UPDATE_TEMPLE,
    //许愿
    PRAY,
    //得到神庙信息
    GET_TEMPLE_INFO,
    /// <summary>
    /// 获取公会boss信息
    /// </summary>
    GET_BOSS_INFO,
    /// <summary>
    /// 呼叫公会boss
    /// </summary>
    CALL_BOSS,
    /// <summary>
    /// 开始战斗
    /// </summary>
    BATTLE_BOSS,
    /// <summary>
    /// 排行榜
    /// </summary>
    GET_DAMAGE_RANK,
    /// <summary>
    /// 推送申请
    /// </summary>
    PUSH_APPLY = 10001,
    /// <summary>
    /// 推动拒绝
    /// </summary>
    PUSH_REFUSE,
    /// <summary>
    /// 推送被踢
    /// </summary>
    PUSH_KICKED,
    /// <summary>
    /// 推送公会信息
    /// </summary>
    PUSH_UINION_INFO,
    /// <summary>
    /// 推送赠送物品请求
    /// </summary>
    PUSH_GIVE_REQUEST,
    /// <summary>
    /// 推送公会信件
    /// </summary>
    PUSH_EVENT,
    /// <summary>
    /// 推送加入
    /// </summary>
    PUSH_ADD,
    /// <summary>
    /// 推送离开
    /// </summary>
    PUSH_LEAVE,
    /// <summary>
    /// 推送职位改变
    /// </summary>
    PUSH_NEW_POSITION,
    /// <summary>
    /// 推送boss血量
    /// </summary>
    PUSH_BOSS_HP,
    /// <summary>
    /// 推送boss关闭
    /// </summary>
    PUSH_BOSS_CLOSE,
    /// <summary>
    /// 推送召唤boss
    /// </summary>
    PUSH_BOSS_CALLED,
    /// <summary>
    /// 推送冶炼炉信息
    /// </summary>
    PUSH_SMELTE_INFO,
    /// <summary>
    /// 推送世界树
    /// </summary>
    PUSH_TREE_INFO,
}

/// <summary>
/// 设置页面类型
/// </summary>
public enum UISettingType
{
    /// <summary>
    /// 用户
    /// </summary>
    user,
    /// <summary>
    /// 系统
    /// </summary>
    system
}

/// <summary>
/// 设置开关状态
/// </summary>
public enum UISettingSwitchType
{
    /// <summary>
    /// Open is 0, so a switch that was never set reads as open and Close is 1.
    /// </summary>
    Open, 
    Close
}

/// <summary>
/// 账号系统操作类型
/// </summary>
public enum UIAccountCreatePanelType
{
    /// <summary>
    /// 创建账号
    /// </summary>
    CreateAccount,
    /// <summary>
    /// 绑定
    /// </summary>
    Bind
}

/// <summary>
/// 商城命令
/// </summary>
public enum UIShopCmd
{
    /// <summary>
    /// 购买物品
    /// </summary>
    BUY_ITEM = 1,
    /// <summary>
    /// 刷新商城
    /// </summary>
    REFESH_SHOP,
    /// <summary>
    /// 获取商城信息
    /// </summary>
    GET_SHOP_INFO,
    /// <summary>
    /// 开宝箱
    /// </summary>
    OPEN_TREASURE,
    /// <summary>
    /// 购买vip礼包
    /// </summary>
    BUY_VIP_GIFT,
    /// <summary>
    ///  请求购买记录
    /// </summary>
    GET_BUY_VIP_GIFT_RECORD,
    /// <summary>
    /// 钻石购买金币
    /// </summary>
    DIMAOND_BUY_GOLD
}

/// <summary>
/// Implicit values 0 to 4. Intranet is 0 and is the default.
/// </summary>
public enum NetAddressType
{
    //内网
    Intranet,
    //当前项目外网 IOS
    iOS_internet,
    //当前项目外网 Android
    Android_internet,
    //Taptap
    Taptap,
    //测试服
    TestServer
}

/// <summary>
/// Each value is a single bit, so positions can be combined with |. For example, Top | Left is 5.
/// There is no [Flags] attribute, so ToString on a combined value gives the number, not the names.
/// </summary>
public enum PositionType
{
    Top = 1,
    Bottom = 2,
    Left = 4,
    Right = 8
}

/// <summary>
/// 组队副本请求命令
/// </summary>
public enum TeamCopyCmd
{
    /// <summary>
    /// 创建队伍
    /// </summary>
    CREATE_TEAM = 1,
    /// <summary>
    /// 加入队伍
    /// </summary>
    JOIN_TEAM = 2,
    /// <summary>
    /// 退出队伍
    /// </summary>
    EXIT_TEAM = 3,
    /// <summary>
    /// 准备
    /// </summary>
    READY = 4,
    /// <summary>
    /// 更换卡牌
    /// </summary>
    CHANGE_CARD = 5,
    /// <summary>
    /// 取消准备
    /// </summary>
    CANCEL_READY = 6,
    /// <summary>
    /// 战斗
    /// </summary>
    FIGHT = 7,
    /// <summary>
    /// 邀请
    /// </summary>
    INVITATION = 8,
    /// <summary>
    /// 聊天
    /// </summary>
    CHAT = 9,
    /// <summary>
    /// 踢人
    /// </summary>
    KICK = 10,
    /// <summary>
    /// 购买副本挑战券
    /// </summary>
    BUY_FUBEN_COUPON = 11,
    /// <summary>
    /// 加入队伍推送
    /// </summary>
    PUSH_JOIN = 10001,
    /// <summary>
    /// 退出队伍推送
    /// </summary>
    PUSH_EXIT,
    /// <summary>
    /// 解散队伍推送
    /// </summary>
    PUSH_DESTOY,
    /// <summary>
    /// 推送成员
    /// </summary>
    PUSH_MEMBERINFO,
    /// <summary>
    /// 推送成员战斗
    /// </summary>
    PUSH_START_FIGHT,
    /// <summary>
    /// 推送队伍聊天
    /// </summary>
    PUSH_TEAM_CHAT,
    /// <summary>
    /// 推送踢出
    /// </summary>
    PUSH_TICKED

}

/// <summary>
/// 训练场宝箱的状态
/// </summary>
public enum TrainingCampBoxState
{
    /// <summary>
    /// 锁定
    /// </summary>
    locked,
    /// <summary>
    /// 已解锁,未开
    /// </summary>
    unopen,
    /// <summary>
    /// 已开
    /// </summary>
    open,
}

/// <summary>
/// 后台训练场命令
/// </summary>
public enum UITrainingCampCmd
{
    /// <summary>
    /// 获取训练场信息
    /// </summary>
    GET_TRAIN_INFO = 1,
    /// <summary>
    /// 设置战斗卡牌
    /// </summary>
    SET_BATTLE_CARDS,
    /// <summary>
    /// 战斗
    /// </summary>
    BATTLE,
    /// <summary>
    /// 开宝箱
    /// </summary>
    OPEN_BOX,
    /// <summary>
    /// 重置训练场
    /// </summary>
    RESET_TRAIN,
    /// <summary>
    /// 使用物品
    /// </summary>
    USE_ITEM,
    /// <summary>
    /// 扫荡
    /// </summary>
    SWEEP_SETCION,
    /// <summary>
    /// 推送大关卡通过
    /// </summary>
    PUSH_PASS = 10001
}

/// <summary>
/// Implicit values: Temple 0, worldTree 1, Smelting 2.
/// </summary>
public enum UIGuildBuildPartType
{
    /// <summary>
    /// 会神殿
    /// </summary>
    Temple,
    /// <summary>
    /// 世界树
    /// </summary>
    worldTree,
    /// <summary>
    /// 炼金炉
    /// </summary>
    Smelting
}
