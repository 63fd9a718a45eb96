/// <summary>
/// Command codes for the arena module. Values from 10001 up are server pushes, not requests the
/// client sends.
/// </summary>
public enum EJJCCmd
{
	SET_CARD_POS = 2, //设置卡牌位置
	START_MATCHING = 3, //开始匹配
	GET_ARENA_INFO = 4, //获取竞技场信息
	GET_DALIY_REWATD = 5, //领取排名每日奖励
	GET_ARENA_RANK = 6, //获取排名榜
	SHARE_BATTLE_VIDEO = 7, //分享战斗
	PUSH_MATCHING_RESULT = 10001, //推送匹配结果
}

/// <summary>
/// Command codes for the ranked arena. These share names with EJJCCmd but not values, so
/// GET_ARENA_RANK is 6 there and 7 here. Always pair a command with the module it is sent under.
/// </summary>
public enum EJJCRankCmd
{
	GET_RANKARENAINFO = 1, //GetRankArenaInfo
	GET_ROLE_INFO = 2, //获取挑战者信息
	FIGHT = 3, //发起挑战
	SWEEP = 4, //扫荡
	GET_REWARD = 5, //领取排名奖励
	BUY_BATTLE_COUNTS = 6, //购买挑战次数
	GET_ARENA_RANK = 7, //获取排名榜
	SHARE_BATTLE_VIDEO = 8, //分享战斗

}

/// <summary>
/// Client-side event IDs for the message dispatcher. Listeners match on the integer value, so
/// renumbering a member silently breaks any handler registered for it.
/// </summary>
public enum EMessage
{
	/// <summary>
	/// Zero is reserved for "no message", so real events start at 1.
	/// </summary>
	None = 0, //无消息ID
	Gold_Refresh = 1, //金币刷新消息
	Diamonds_Refresh = 2, //钻石刷新消息
	Medal_Refresh = 3, //金牌刷新消息
	StarPoint_Refresh = 4, //历练刷新消息
	Power_Refresh = 5, //体力刷新消息
	SkillPoint_Refresh = 6, //技能点数刷新消息
	GuildMoney_Refresh = 7, //公会贡献刷新消息
	FriendMoney_Refresh = 8, //友情值刷新消息
	TrainMoney_Refresh = 9, //训练代币刷新消息
	/// <summary>
	/// The currency refresh events run 1 to 9. Other refresh events start at 101, so any new
	/// currency below 101 fits without shifting later values.
	/// </summary>
	TeamCopy_Coupon_Refresh = 101, //组队副本刷新消息
	Level_Refresh = 102, //玩家等级刷新消息
	VIPLevel_Refresh = 103, //VIP等级刷新消息
	GuildID_Refresh = 104, //公会ID刷新消息
	GuildGive_Refresh = 105, //公会送审申请刷新消息
	/// <summary>
	/// This has a separate value from TeamCopy_Coupon_Refresh at 101. A listener on one never
	/// receives the other.
	/// </summary>
	TeamCopyCoupon_Refresh = 106, //组队副本代币刷新消息
	Game_Connect_Update = 107, //与服务器连接成败消息
	Update_Log_Finish = 108, //Update_Log界面关闭消息
	Login_Set_Server_Name = 109, //登陆选择服务器消息(LoginGame.cs/_BtnServer(),LoginChangeServer.cs/OnDestroy())
	Login_Close_Server_List = 110, //选择服务器时点击空白处关闭服务器列表消息(LoginGame.cs/OnMouseDown(),LoginChangeServer.cs/OnDestroy())
	Login_Account_Success = 111, //登陆账号消息
	Loading_Set_Value = 112, //加载场景消息
	Loading_Map_Set_Value = 113, //加载场景地图消息
	Battle_Back_Main_City = 114, //返回主城消息
	/// <summary>
	/// Back_Main_City is a separate ID from Battle_Back_Main_City at 114, so leaving a battle and
	/// returning from elsewhere can be handled apart.
	/// </summary>
	Back_Main_City = 115, //返回主城消息
	Leave_Main_City = 116, //离开主城消息
	UICamera_Click = 117, //UICamera点击消息
	Battle_Rotate_Next_Angle = 118, //选中下一个演员消息
	Battle_Current_Actor_Change = 119, //当前演员改变消息
	Battle_Mp_Change = 120, //mp改变消息
	Battle_Camera_Attack_Focus = 121, //攻击焦点改变消息
	Battle_Camera_Focus = 122, //焦点改变消息
	Battle_Camera_Focus_Vector3 = 123, //摄像机焦点改变消息
	Battle_Shapk = 124, //playanimation(shapk)
	Battle_Group_Change = 125, //阵型改变
	Battle_Round_Change = 126, //回合改变
	Battle_Action_State_Change = 127, //演员行动状态改变
	Battle_Exit = 128, //退出战斗
	Battle_Auto_AI = 129, //自动ai按钮状态改变
	Battle_Push_Taunt = 130, //推送嘲讽数据（UnitManage(string,string),GuildBattle(),JJCRankBattle()）
	Battle_Can_Back_Move = 131,
	Battle_Move_Finish = 132,
	Battle_ShowOrHideMap = 133, //显示或隐藏雾气
	Battle_Big_Camera = 134,
	Battle_Reset_Attack_Order = 135, //重置一个action
	Battle_Action_Toggle_Change = 136,
	Battle_Current_Actor_Idle = 137, //当前演员进入idle状态
	Battle_Reset_Round = 138,
	Battle_JJC_time = 139,
	Battle_Switch_SellGroup = 140,
	Battle_Update_Show_Buff = 141, //buff状态改变
	Battle_ShowAttackFlag_Vector2 = 142, //显示动画影响格子
	Battle_ShowExplodeFlag_Vector2 = 143, //显示爆炸影响格子
	Battle_Clear_TargetFlag = 144, //清空格子标示
	Battle_Add_Damage = 145, //添加伤害
	Battle_Add_Top_Flag = 146, //添加头顶图标
	Battle_Add_Actor = 147, //创建卡牌
	Battle_Remove_Actor = 148, //移除卡牌
	Battle_Show_Actor = 149, //显示卡牌
	Battle_Hide_Actor = 150, //隐藏卡牌
	Battle_Change_Hp = 151, //改变hp值
	Battle_Change_Mp = 152, //改变mp值
	Battle_Change_Rage = 153, //改变rage值
	Battle_Play_Plot = 154, //播放剧情
	Battle_Battleing = 155, //打开战斗中界面
	Battle_Actor_Action_End = 156, //演员影响结束
	Battle_UI_Action_ShowOrHide = 157, //action_ui
	Battle_UI_Camera_ShowOrHide = 158, //camera_ui
	Battle_UI_Set_ShowOrHide = 159, //set_ui
	Battle_UI_Head_ShowOrHide = 160, //head_ui
	Battle_UI_Chat_ShowOrHide = 161, //chat_ui
	Battle_Update_BossHp = 162,
	Apple_Init_SDK = 163, //初始化SDK
	Apple_Login = 164, //苹果渠道Loogin
	Apple_Login_In_Result = 165, //苹果渠道登陆返回信息
	Apple_Login_Success = 166, //苹果渠道登陆成功
	Apple_Pay = 167, //苹果支付
	Apple_Pay_Result = 168, //苹果支付返回信息
	Open_View = 169,
	Hide_View = 170,
	Destroy_View = 171,
	Bag_Item_Message_Open = 172, //打开背包物品详细信息Panel
	Bag_Synthesis_Open = 173, //打开背包合成Panel
	Bag_Item_Use_Success = 174, //背包物品使用成功
	Bag_Item_Sell_Success = 175, //背包物品出售成功
	Bag_List_Refresh = 176, //背包物品刷新
	Bag_OnCompound = 177, //合成物品
	Copy_Update_Data = 178, //副本基础信息刷新
	Copy_On_Refresh_Branch = 179, //刷新支线关卡数据
	Copy_Goto_Enter = 180, //进入某个副本
	Copy_SetEffectPosition = 181, //选中物品
	Copy_StarReward_Refresh = 182, //刷新星级奖励
	Copy_Branch_OnSelect = 183, //选中支线
	JJC_Update_Info = 184, //更新竞技场信息
	JJC_Drag_Start = 185, //开始拖动
	JJC_Drag_End = 186, //结束拖动
	JJC_Update_Matching_Info = 187, //更新匹配信息，跟收到服务器推送消息一样
	JJC_Update_Reward = 188, //领取每日竞技场奖励
	Equip_Made_Refresh = 189, //装备制作刷新
	Equip_Streng_Refresh = 190, //装备强化刷新
	Equip_Decompose_Refresh = 191, //装备分解刷新
	Equip_Base_Refresh = 192, //装备基本属性刷新
	Equip_Streng_Success = 193, //装备强化成功
	Equip_Streng_Fail = 194, //装备强化失败
	Equip_Evolve_Success = 195, //装备进阶成功
	Card_Change = 196, //卡牌切换
	Card_List_Refresh = 197, //更新卡牌列表
	Card_Equip_Change = 198, //装备卡牌
	Card_SuperEvolution = 199, //超进化卡牌
	Card_Evolution = 200, //进阶卡牌
	Card_UpStar = 201, //卡牌升星
	Card_RuneOnSelect = 202, //符文选中卡牌
	Friend_Remove = 203, //移除
	Friend_List_Refresh = 204, //好友列表刷新
	Friend_Open_View = 205, //好友界面打开状态
	Friend_SearchPlayer = 206, //搜索结果
	Friend_Accept_Refresh = 207, //申请列表刷新
	Friend_Accept_Remove = 208, //从申请列表移除
	Friend_Add_SendSuccess = 209, //好友申请发送成功
	Friend_Recommend_Refresh = 210, //推荐列表刷新
	Friend_Give_Streng = 211, //赠送体力
	Chat_Add = 212, //主界面聊天框添加新消息
	EMail_Add_Mail = 213, //收到新邮件
	EMail_Refresh_List = 214, //刷新邮件列表
	EMail_Read_Success = 215, //读取邮件成功
	EMail_GetItem_Success = 216, //领取邮件物品成功
	Sign_Success = 217, //签到成功
	Sign_BackSign_Success = 218, //补签成功
	Sign_GetTotalReward = 219, //领取总奖励成功
	Sign_Refresh = 220, //刷新签到数据
	FirstPopup_GetReward = 221, //领取每日首冲奖励成功
	Mining = 222, //开始挖矿
	Mining_Cancel = 223, //取消挖矿
	Mining_BuyBomb = 224, //购买炸弹
	Mining_Reset = 225, //重置场景
	Mining_AttackBoss = 226, //炸boss
	Mining_Sweep = 227, //开始扫荡
	Mining_GetReward = 228, //领取挖矿奖励
	Mining_GetSweepReward = 229, //领取扫荡奖励
	Mining_OnDrag = 230, //挖矿拖动
	Mining_Sweep_Remove = 231, //从扫荡表数组中移除
	Mining_Bomb_OnSelect = 232, //刷新挖矿界面的炸弹数量
	/// <summary>
	/// Most red-point events pair an "on" value with a "_Check" value one higher, which marks the
	/// dot as seen. For example, Friend is 233 and EMail_Check is 235.
	/// </summary>
	RedPoint_Friend = 233, //好友红点
	RedPoint_EMail = 234, //邮件红点
	RedPoint_EMail_Check = 235, //邮件查看过
	RedPoint_Mining = 236, //挖矿红点
	RedPoint_Mining_Check = 237, //挖矿查看过
	RedPoint_Chat = 238, //聊天红点
	RedPoint_Chat_Check = 239, //聊天查看过
	RedPoint_Bag = 240, //背包红点
	RedPoint_Bag_Check = 241, //背包查看过
	RedPoint_FirstTopup = 242, //首充红点
	RedPoint_FirstTopup_Check = 243, //首充查看过
	RedPoint_Sign = 244, //签到红点
	RedPoint_Sign_Check = 245, //签到查看过
	RedPoint_Topup = 246, //充值红点
	RedPoint_Topup_Check = 247, //充值查看过
	RedPoint_Fund = 248, //基金红点
	RedPoint_Fund_Check = 249, //基金查看过
	RedPoint_Exchange = 250, //兑换红点
	RedPoint_Exchange_Check = 251, //兑换查看过
	RedPoint_Novice = 252, //新手成就红点
	RedPoint_Novice_Check = 253, //新手成就查看过
	RedPoint_Achievement = 254, //成就红点
	RedPoint_Achievement_Check = 255, //成就查看过
	RedPoint_Equip = 256, //装备红点
	RedPoint_Equip_Check = 257,
	RedPoint_Card = 258, //卡牌红点
	RedPoint_Card_Check = 259,
	RedPoint_Card_CheckOne = 260,
	RedPoint_Card_Remove = 261,
	RedPoint_CardPiece = 262, //卡牌-碎片界面红点
	RedPoint_CardPiece_Check = 263, //卡牌-碎片界面查看过
	RedPoint_CardSkill = 264, //卡牌-技能界面红点
	RedPoint_CardSkill_Check = 265, //卡牌-技能界面查看过
	RedPoint_CardEquip = 266, //卡牌-装备界面红点
	RedPoint_CardEquip_Check = 267, //卡牌-装备界面查看过
	RedPoint_CardEvolution = 268, //卡牌-进阶界面红点
	RedPoint_CardEvolution_Check = 269, //卡牌-进阶界面查看过
	RedPoint_Function = 270, //功能界面红点
	RedPoint_Welfare = 271, //福利界面红点
	RedPoint_Guild = 272, //公会红点
	RedPoint_GuildApply = 273, //公会申请红点
	RedPoint_GuildApply_Check = 274, //公会申请查看过
	RedPoint_GuildEvent = 275, //公会事件红点
	RedPoint_GuildEvent_Check = 276, //公会事件查看过
	RedPoint_Operate = 277, //运营活动红点
	RedPoint_SevenSign = 278, //七天签到红点
	RedPoint_SevenSign_Check = 279, //七天签到查看过
	RedPoint_MonthCard = 280, //月卡红点
	RedPoint_MonthCard_Check = 281, //月卡查看过
	RedPoint_EveryDay = 282, //每日签到红点
	RedPoint_EveryDay_Check = 283, //每日签到查看过
	Shop_Refresh_Data = 284, //商店列表刷新
	Shop_BuyItem_Success = 285, //购买成功
	Shop_BuyTreasure = 286, //购买神兵天降
	VIP_BuyGift_Success = 287, //购买礼包成功
	Setting_ChangeIcon = 288, //更换头像
	Setting_ChangeName = 289, //更换昵称
	Welfare_GetChargeInfo = 290, //查询首充信息
	Welfare_GetChargeReward = 291, //领取每日首充
	Welfare_GetyTotalChargeReward = 292, //领取总的累计奖励
	Welfare_RefreshExchanInfo = 293, //刷新发送礼包
	Welfare_OnExchange = 294, //兑换礼包
	Welfare_BuyFund = 295, //购买基金成功
	Welfare_GetFundInfo = 296, //查询基金信息
	Welfare_GetPersonFund = 297, //领取个人基金
	Welfare_GetServerFund = 298, //领取全服基金
	Welfare_GetNoviceInfo = 299, //新手成就信息
	Welfare_Novice_GetReward = 300, //领取新手成就奖励
	Welfare_Novice_IsFinished = 301, //新手成就完成
	Welfare_Novice_ValueChange = 302, //新手成就数值改变
	Achievement_GetReward = 303, //领取新手成就奖励
	Achievement_IsFinished = 304, //新手成就完成
	Achievement_ValueChange = 305, //新手成就数值改变
	Achievement_GetInfo = 306, //新手成就信息
	EveryDay_GetInfo = 307, //每日签到信息
	EveryDay_GetReward = 308, //领取每日签到奖励
	EveryDay_IsFinished = 309, //每日签到完成
	EveryDay_ValueChange = 310, //每日签到数值改变
	Activity_LimitTimeTreasure = 311, //参加限时夺宝
	Activity_GetScoreReward = 312, //领取积分奖励
	Activity_OnRandomStateChange = 313, //领取随机奖励
	Guild_OnChangeIcon = 314,
	Guild_OnChangeMessage = 315,
	Guild_Member_Refresh = 316,
	Guild_Apply_Refresh = 317,
	Guild_Request_Refresh = 318,
	Guild_MyRequest_Refresh = 319,
	Guild_EventList_Refresh = 320,
	Guild_Search = 321,
	Guild_WorldTree_Set = 322,
	Guild_WorldTree_Refresh = 323,
	Guild_WorldTree_Feed = 324,
	Guild_Smelting_Set = 325,
	Guild_Smelting_Refresh = 326,
	Guild_Smelting_Smelt = 327,
	Guild_Temple_Set = 328,
	Guild_Temple_Refresh = 329,
	Guild_Temple_Pray = 330,
	Guild_Boss_Set = 331,
	Guild_Boss_Refresh = 332,
	Guild_Boss_HPRefresh = 333,
	Guild_Boss_GetDamage = 334,
	Guild_Boss_OnClose = 335,
	Guide_On_Click = 336,
	TrainingCamp_Refresh = 337, //刷新
	TrainingCamp_Instruction = 338, //teach界面所需信息
	TrainingCamp_BoxInstruction = 339,
	TrainingCamp_UseItem = 340,
	BuyGold = 341,
	BuyGold_Refresh = 342,
	Miracle_SetInfo = 343,
	MiracleInfo_Refresh = 344,
	Miracle_KillBoss = 345, //击杀boss弹出奖励界面
	Language_OnChange = 346,
	JJC_ShareBattle = 347, //竞技场中点击战报按钮弹出战报界面
	EscortInfo_Get = 348,
	Escort_Refresh = 349,
	Escort_BuyEscortCount = 350,
	Escort_GetReward = 351,
	Escort_LootCardChange = 352,
	Escort_BuyLootCount = 353,
	TeamCopy_Member_Refresh = 354, //更新界面成员数据
	TeamCopy_SendInvitionSuccess = 355, //发送邀请
	Refresh_Seven = 356,
	Refresh_Card = 357,
	Refresh_Cumulative = 358,
	Refresh_Festivalative = 359,
	Refresh_Collet = 360,
	/// <summary>
	/// The name is spelled this way, so lookups by member name must use it exactly.
	/// </summary>
	Reresh_Operate_Panel = 361, //内部调用用约会活动模块二级菜单
	Refresh_State = 362, //内部调用 刷新相应模块是否开启
	CopyActivity_GetInfo = 363, //获取功能副本总信息
	CopyActivity_BuyCount = 364, //购买副本次数
	CopyActivity_ShowTips = 365, //是否弹出购买
	Rank_Get_DanRankInfo = 366, //获取带你排名周期
	Rank_Get_RankingRank = 367, //获取服务器排名信息
	Refresh_JJCRanking = 368, //刷新奥运会界面
	Refresh_Rank_FightTimes = 369,
	JJC_Recode_Reward = 370, //领取战绩的奖励
	/// <summary>
	/// 371 is the last value. New events should take the next free number rather than reuse one.
	/// </summary>
	JJC_Recode_Time_Remove = 371, //战绩界面每次行动推送消息
}

/// <summary>
/// Network module IDs are sent to the server. There is no value 24, so TEAM_FUBEN is 25.
/// </summary>
public enum ENetModule
{
	Account = 1, //登陆，账号验证
	Role = 2, //角色模块
	Chat = 3, //聊天模块
	Card = 4, //卡牌信息
	Bag = 5, //背包信息
	Battle = 6, //战斗系统
	Copy = 7, //副本信息
	Equipment = 8, //装备系统
	JJC = 9, //竞技场相关
	FRIEND = 10, //好友
	EMAIL = 11, //邮箱
	QIANDAO = 12, //签到
	MINING = 13, //挖矿
	SHOP = 14, //商城
	WELFARE = 15,
	TASK = 16, //任务
	ACTIVITY = 17, //活动
	UNION = 18, //公会
	TRAINING_CAMP = 19, //远征
	MIRACLE = 20, //奇迹噩梦
	CONVOY = 21, //护送
	OPERACTIVITIES = 22, //运营活动
	ACTIVITY_FUBEN = 23, //活动副本
	TEAM_FUBEN = 25, //组队副本
	RANK_ARENA = 26, //挑战赛
}

/// <summary>
/// The conditions that start a guide step. Value 5 needs both a return to the main city and a
/// cleared level.
/// </summary>
public enum GuideTrigger
{
	Level = 1, //等级
	Achievement = 2, //成就
	IntoLevel = 3, //进入关卡后触发
	PassLevel = 4, //战斗结束后胜利触发
	PassLevelAndBackMainCity = 5, //回到主城并且通关了制定的关卡
}

public enum GuildModule
{
	Boss = 1, //boss
	Temple = 2, //神殿
	WorldTree = 3, //世界之树
	Smelt = 4, //熔炼炉
}

/// <summary>
/// The rank order is PRESIDENT over ELDERS over MEMENBER. This follows the numbers, so comparisons
/// by value give seniority.
/// </summary>
public enum GuildPosition
{
	MEMENBER = 0, //普通成员
	ELDERS = 1, //长老
	PRESIDENT = 2, //会长
}

public enum GoodsCmd
{
	GET_GOOD_LSIT = 1, //	获取道具列表			
	ADD_GOOD = 2, //	增加道具				
	DELETE_GOOD = 3, //	删除道具				
	USE_GOOD = 4, //	使用道具				
	SELL_GOOD = 5, //	出售道具				
	COMPOUND_GOOD = 6, //合成道具
	CHANGE_NUM = 7, //道具数量改变				
}

/// <summary>
/// Mining commands. PUSH_KILLED_BOSS at 10001 is a server push.
/// </summary>
public enum MiningCmd
{
	GET_MINING_INFO = 1, //获取挖矿信息		
	MINING = 2, //开始挖矿					
	CANCEL_MINIG = 3, //取消挖矿				
	BUY_MINING_BOMB = 4, //购买矿点探测器		
	RESET_MINING = 5, //重置矿点数据			
	ATTACK_BOSS = 6, //攻击boss			
	SWEEP_MINING = 7, //开始扫荡				
	GET_SWEEP_REWARD = 8, //收获奖励				
	GET_MINING_REWARD = 9, //收获挖矿奖励		
	BUY_MINING_POWER = 10, //购买挖矿体力
	BUY_MINING_SWEEP = 11, //购买扫荡次数
	EXPLODE_BOSS = 12, //爆炸boss
	PUSH_KILLED_BOSS = 10001, //推送挖矿boss状态
}

/// <summary>
/// Tile states for the mining grid. Boss is 999, apart from the resource range of 0 to 22, so a
/// range check over resources leaves it out.
/// </summary>
public enum MiningStatus
{
	Obstacle = 0, //障碍物
	Poor = 1, //矿点枯竭
	Common = 2, //普通矿点
	Saturated = 3, //丰富矿点(普通)
	Rare = 4, //稀有矿点
	Copper = 5, //铜
	Lead = 6, //铅
	Iron = 7, //铁
	Aluminum = 8, //铝
	Silver = 9, //银
	Gold = 10, //金
	Silicon = 11, //硅
	FP = 12, //萤石
	Agate = 13, //玛瑙
	Mica = 14, //云母
	Emerald = 15, //绿宝石
	Diamonds = 16, //金刚石
	Red = 17, //红宝石
	Blue = 18, //蓝宝石
	Green = 19, //翡翠
	Yellow = 20, //黄宝石
	Purple = 21, //紫宝石
	Pink = 22, //粉宝石
	Boss = 999, //boss
}

/// <summary>
/// Values 10001 and 10002 are server pushes. PUSH_REST_NUM at 4 is also named as a push but sits in
/// the request range.
/// </summary>
public enum MiracleCmd
{
	GET_MIRACLE_INFO = 1, //获取奇迹噩梦信息	
	SERCH_BOSS = 2, //搜索BOSS					
	KILL_BOSS = 3, //击败BOSS				
	PUSH_REST_NUM = 4, //推送剩余次数				
	REMOVE_CD = 5, //消除CD
	PUSH_STATUS = 10001, //推送状态
	PUSH_FRIST_KILL = 10002, //推送第一击杀		
}

public enum EWinCondition
{
	KillAll = 0, //所有敌人全部消灭
	KillSpecific = 1, //击杀指定敌人;
	ProtectAthanasy = 2, //保护某友军
	ReachPoint = 3, //走到某些格子上
	WeHaveALive = 4, //只要今天保活即赢
}

/// <summary>
/// Weight means each entry's share is its value over the total of all values. Probability means
/// each value stands alone.
/// </summary>
public enum EProbabilityType
{
	Weight = 0, //权重
	Probability = 1, //概率
}

public enum ExpressionType
{
	Chat = 1, //聊天表情
	Battle = 2, //战斗表情
}

public enum EMapAttribute
{
	Brownness = 0, //褐色；
	Barrier = 1, //障碍；
	Gray = 2, //灰色；
	Green = 3, //绿色；
	Orange = 4, //橙色；
	Cyan = 5, //青色；
	Yellow = 6, //黄色；
	Black = 7, //黑色；
	Purple = 8, //紫色；
	Red = 9, //红色；
	LightGray = 10, //浅灰色；
	Blue = 11, //蓝色；
}

/// <summary>
/// This is marked serializable so fields of this type can be saved by Unity serialization.
/// Reordering the values changes saved data.
/// </summary>
[System.Serializable]
public enum EEquipSlot
{
	Weapon = 0, //武器栏位
	Helmet = 1, //头盔栏位
	Clothing = 2, //衣服栏位
	Shoe = 3, //鞋子栏位
}

public enum EEquipBuffTarget
{
	None = 0, //无
	BattleStart = 1, //我方战斗开始时
	AtkSelf = 2, //自身普攻时
	AtkEnemy = 3, //敌方普攻时
}

public enum EEquipCmd
{
	EQUIP_SYNC_PACKAGE_INFO = 1, //同步道具包信息
	EQUIP_SYNTHSIS = 2, //装备合成
	EQUIP_UP_LV = 3, //装备强化
	EQUIP_UP_STAR = 4, //装备升星
	EQUIP_FENJIE = 5, //装备分解
	EQUIP_INFO_SYNC = 6, //同步单个装备信息
	ON_EQUIP = 7, //卡牌装备栏位
}

public enum EEquipOccupation
{
	Saber = 1, //剑士
	Caster = 2, //术师
	Archer = 3, //猎手
	Doctor = 4, //医生
	Tank = 5, //守护
	Monster = 6, //怪物
}

public enum EEquipQuality
{
	Common = 1, //普通
	Advanced = 2, //高级
	Exclusive = 3, //专属
}

public enum EEquipType
{
	LowEquip = 1, //下级装备
	SeniorEquip = 2, //高级装备
	Exclusive = 3, //专属装备
}

/// <summary>
/// Request commands are 1 to 11. Server pushes start at 10001.
/// </summary>
public enum EFriendCmd
{
	FRIEND_ADD = 1, //添加好友
	FRIEND_LIST = 2, //好友列表
	WAIT_ACCEPT_LIST = 3, //待接受申请列表
	FRIEND_RECOMMEND = 4, //推荐好友
	REPLY_ASK = 5, //回复申请
	FRIEND_REMOVE = 6, //删除好友
	FRIEND_GIVE_STRENGTH = 7, //赠送体力
	ONEKEY_GIVE = 8, //一键赠送
	FRIEND_SEARCH_PLAYER = 9, //搜索玩家
	FRIEND_PK = 10, //好友切磋
	HANDLE_PK = 11, //处理切磋请求
	PUSH_REPLY_RESULT = 10001, //推送申请结果
	Push_Removed = 10002, //推送被删除
	PUSH_ADD_ASK = 10003, //推送好友申请
	PUSH_ADD_FRIEND = 10004, //推送添加好友
	PUSH_RECIEVE_PK = 10005, //推送切磋请求
}

public enum EItemType
{
	Money = 0, //金钱资源	
	Currency = 0, //Money 的别名
	CardFragment = 1, //卡牌碎片	
	Mining = 2, //矿物资源	
	Collection = 3, //转职材料	
	ExpCard = 4, //经验卡牌	
	PowerCard = 5, //体力卡牌	
	SteppingStone = 6, //进阶材料	
	Mineral = 7, //金属材料	
	StrengthStone = 8, //强化石	
	Gem = 9, //宝石	
}

public enum ESkillUpgradeType
{
	Not = 0, //没有升级礼
	Evolve = 1, //卡牌进阶
	Upgrade = 2, //卡牌升级
}

public enum FubenType
{
	OfferReward = 1, //悬赏副本
	Train = 2, //训练副本
	Institute = 3, //研究院副本
}

public enum EUICareerType
{
	All = 0, //全部
	Sword = 1, //剑士
	Arch = 2, //弓手
	Shield = 3, //守护
	Cane = 4, //法师
	Assist = 5, //辅助
	Pet = 6, //宠物
}

/// <summary>
/// These values mirror EEquipSlot, so a cast between the two keeps the slot. Both must change
/// together.
/// </summary>
public enum EUIEquipSlot
{
	Weapon = 0, //武器栏位
	Helmet = 1, //头盔栏位
	Clothing = 2, //衣服栏位
	Shoe = 3, //鞋子栏位
}

public enum EUIEquipPanelType
{
	Upgrade = 0, //强化
	Decompose = 1, //分解
}

public enum EUIGoodsType
{
	Props = 0, //材料
	Parts = 1, //碎片
	Crystal = 2, //结晶
}

public enum EUICardAction
{
	Upgrade = 0, //升级
	Equip = 1, //装备
	Evolve = 2, //进阶
	Skill = 3, //技能
	Rune = 4, //符文
}

public enum EUICardType
{
	Card = 0, //卡牌
	Debris = 1, //碎片
}

public enum EmailCmd
{
	EMAIL_READ = 1, //读取邮件		
	EMAIL_GET_ITEM = 2, //获取邮件物品	
	EMAIL_DELETE = 3, //删除邮件		
	GET_EMAIL_LIST = 4, //获取邮件列表
	PUSH_ADD_EMAIL = 10001, //添加邮件
	PUSH_REMOVE_EMAIL = 10002, //删除邮件
}

public enum EUseCondition
{
	Active = 0, //卡牌主动技
	Passive = 1, //卡牌被动技
	Auto = 2, //卡牌自动技
}

public enum EscortType
{
	AType = 1, //困难
	BType = 2, //中等
	CType = 3, //简单
}

/// <summary>
/// The quality tiers rise from 0 (white) to 6 (gold), so a higher value means a better tier.
/// </summary>
public enum EItemQuality
{
	Write = 0, //白色
	Green = 1, //绿色
	Blue = 2, //蓝色
	Purple = 3, //紫色
	Orange = 4, //橙色
	Red = 5, //红色
	Golden = 6, //金色
}

/// <summary>
/// ESex starts at 0 for male. Gender starts at 1 and keeps 0 for unknown. Converting between them
/// needs a mapping, not a cast.
/// </summary>
public enum ESex
{
	Man = 0, //男
	Woman = 1, //女
}

public enum Gender
{
	UNKNOW = 0, //未知
	MALE = 1, //男
	FEMALE = 2, //女
}

/// <summary>
/// ROLE_PARAM_CHANGE at 10001 is a server push carrying changed role data.
/// </summary>
public enum ERoleCmd
{
	CREATE_PLAYER = 1, //创建角色
	PING = 2, //ping 消息
	ENTER_MAIN_SCENE = 3, //进入主场景
	NOTIFY_LOGIN_UDLINE = 4, //顶号通知
	BUY_POWER_MAX = 5, //购买体力次数
	REQUEST_ADD_POWER = 6, //自动添加体力测试
	CHANGE_PLAYER_NAME = 7, //改名字
	CHANGE_HEAD_ICON = 8, //改头像
	SAVE_GUIDE = 9, //保存引导阶段
	CHONG_LIAN = 10, //充恋
	CHARGE_CHECK = 11, //充值验证
	CHANGE_TITLE = 12, //改变称号
	ROLE_PARAM_CHANGE = 10001, //角色数据改变
}

/// <summary>
/// Server result codes. Zero means success. The codes are grouped by module in blocks of hundreds
/// or thousands.
/// </summary>
public enum EResultCode
{
	scucess = 0,
	Success = 0, //scucess 的别名
	OK = 0,
	RC_SUCCEED = 0,
	RESULT_OK = 0,
	error_card_id = 2, //卡牌不存在
	error_item_not_enough = 3, //物品不足
	error_gold_not_enough = 4, //金币不足
	error_goods_not_exist = 5, //物品不存在
	error_config_database = 6, //数据解析出错
	error_player_not_find = 7, //玩家不存在
	error_player_is_yourself = 8, //不能搜寻自己
	error_dimand_not_enough = 9, //钻石不足
	error_player_lv_not_enough = 10, //玩家等级不足
	error_player_vip_not_enough = 11, //玩家VIP等级不足
	error_player_chonglian_failure = 12, //充恋失败
	error_serverdata_error = 13, //服务器数据异常
	error_order_id = 14, //没有订单
	error_charge_failure = 15, //充值平台返回错误
	error_charge_timeout = 16, //充值平台验证超时
	error_player_not_online = 17, //玩家不在线
	error_login_timeout = 111, //Token检测失败，请重新登录
	error_password_mismatch = 112, //账号密码不匹配
	error_database = 113, //服务器读取数据失败
	error_invalid_username_or_password = 114, //不合法的登录用户名密码
	error_forbidden_account = 115, //账号已被禁用
	error_account_has_binded = 116, //该账号已绑定账户
	error_account_name_exsit = 117, //该账号名称已存在
	error_account_has_been_bound = 118, //该账号已经被绑定
	error_invalid_question_or_answer = 119, //无效的问题或者答案
	error_invalid_password = 120, //密码无效
	error_name_invalid = 211, //名字不合法
	error_name_conflict = 212, //已经存在的名字
	error_max_players = 213, //创建玩家达到上限
	error_addpower_cd = 214, //请求自动添加道具CD
	error_max_addpower_num = 215, //添加道具到上线
	error_not_item = 442, //物品数量不足
	error_card_cant_get_exp = 444, //当前等级无法获得经验
	error_advance_card_id = 451, //进阶卡牌中有主卡
	error_card_cant_advance = 452, //卡牌品阶不相同
	error_card_lv = 453, //卡牌等级不足
	card_advance_max = 454, //卡牌品阶达到上限
	error_card_max_star = 462, //超过卡牌升星最大等级
	error_skill_max_level = 463, //技能等级已经达到上限
	error_skill_point_not_enough = 464, //技能点不足
	error_skill_up_data = 465, //技能数据错误(主卡与技能不匹配)
	error_skill_upgradeType = 466, //没有该升级方式
	error_skill_type = 467, //技能类型不匹配
	error_skill_advance_target = 468, //未达到进阶卡牌数量
	error_skill_advance_type = 469, //该技能无法进阶
	error_card_not_fragment = 470, //卡牌碎片不存在
	error_card_target = 473, //卡牌目标错误
	error_skill_not_open = 474, //技能未开放
	error_has_same_card = 475, //该副卡有重复
	error_cannot_buy_skillPoint = 476, //购买技能点数已达上限
	/// <summary>
	/// The values 471 and 472 are listed after 476, so the values here are not in order. Check for
	/// clashes by value, not by position.
	/// </summary>
	error_data_id = 471, //数据解析出错
	error_not_match_condition = 472, //没有满足条件
	error_goods_can_not_use = 541, //道具不能使用
	error_goods_can_not_sell = 545, //道具不能出售
	error_goods_targetId = 561, //目标卡牌错误
	error_goods_can_not_compound = 562, //道具不能合成
	error_level_id = 711, //关卡ID不合法
	error_player_is_in_level = 712, //玩家正在战斗中
	error_maxTroops = 713, //超过上阵上限
	error_group = 714, //配置组索引错误
	error_passed_id = 715, //关卡没有通过
	error_star_not_enough = 716, //星星数量不足
	error_reward_has_geted = 717, //没有评级星级奖励
	error_invalidate_level_id = 721, //关卡未开启
	error_finish_num_isMax = 741, //扫荡次数达到上限
	error_branch_id = 751, //支线ID不合法
	error_branch_id_has_pass = 752, //支线已通关
	error_sweep_powers = 753, //行动力不足
	error_battle_can_not_move = 601, //战斗没有开始在移动
	error_battle_intance = 602, //不是战斗实例
	error_skill_cannot_use = 603, //技能不能被使用
	error_move_point = 604, //移动坐标不合法
	error_battle_taunt_cd = 605, //嘲讽CD
	error_has_no_battle = 606, //没有此战斗信息
	error_has_no_video = 607, //没有战斗录像
	error_not_find_batter = 608, //战斗卡牌错误
	error_is_actioned = 609, //卡牌已经行动
	error_rage_not_enough = 610, //怒气值不足
	error_mp_not_enugh = 611, //魔法值不足
	error_skill_used = 612, //卡牌技能已使用
	error_is_in_scene = 613, //不允许在战斗场景中使用
	error_card_round_is_over = 614, //卡牌已经完成行动
	error_card_skill_has_used = 615, //卡牌技能已经使用过
	error_realtime_arena_is_not_open = 901, //未开始活动
	error_arena_player_in_scene = 902, //玩家在战斗中
	error_arena_invalid_card_group_length = 903, //卡牌配置信息不正确
	error_arena_card_pos = 904, //卡牌设置位置不正确
	error_arena_battle_num_not_enough = 905, //战斗次数不足
	error_arena_has_shared = 906, //奥运会已经分享
	error_card_equip_item_notfull = 801, //材料不足
	error_card_equip_gold_notfull = 802, //金币不足
	error_card_equip_config_error = 803, //配置文件问题
	error_card_equip_package_isFull = 804, //道具包已满
	error_card_equip_diamond_notfull = 805, //钻石不足
	error_card_equip_upnum_max = 806, //强化次数达到上限
	error_card_equip_upstar_max = 807, //升星达到上限
	error_card_equip_upstar_num_notfull = 808, //升星所需材料不足
	error_card_equip_isnot = 809, //物品不存在
	error_card_equip_has_on = 810, //物品已被装备
	error_card_slot_has_equip = 811, //已经装备
	error_card_slot = 812, //卡牌栏位错误
	error_card_equip_not_on = 813, //卡牌未装备
	error_card_equip_cannot_decompose = 814, //卡牌无法分解
	error_card_lv_not_equip = 815, //强化等级不足
	error_friend_asked = 1001, //已经申请过了
	error_is_friend = 1002, //你们已是好友
	error_target_full_ask = 1003, //目标申请列表已满
	error_target_max_friend = 1004, //目标好友数量已满
	error_player_not_ask = 1005, //目标玩家不在申请列表
	/// <summary>
	/// This has the same value, 1005, as error_player_not_ask. Casting 1005 from the server gives
	/// whichever name the runtime picks, and a switch cannot have a case for both.
	/// </summary>
	error_my_max_friend = 1005, //己方好友数量已满
	error_friend_blessed_today = 1006, //今天已赠送过该玩家
	error_blessed_max_today = 1007, //今天已达赠送上限
	error_max_delete_today = 1008, //今天删除好友达上限
	error_max_recieved_num = 1009, //好友体力未领取达上限
	error_has_in_ask = 1010, //已经添加好友
	error_friend_in_battle = 1011, //好友战斗过程中
	error_pk_not_exsit = 1012, //好友战斗请求已过期
	error_friend_not_online = 1013, //好友不在线
	error_email_is_not_exist = 1101, //邮件不存在
	error_email_is_read = 1102, //邮件已被读取
	error_email_is_getItem = 1103, //已领取邮件物品
	error_email_item_not_get = 1104, //附件不存在
	error_qiandao_time = 1201, //跨天
	error_qiandao_hasdo = 1202, //签到过了
	error_buqian_index = 1203, //没有可补签的
	error_buqian_status = 1204, //不符合补签条件
	error_qiandao_onough_totoaltime = 1205, //签到次数不足
	error_frist_charge_status = 1206, //条件不满足不能领奖
	error_mining_index = 1301, //ID不合法
	error_mining_index_is_nothing = 1302, //ID不能是空ID
	error_mining_is_going = 1303, //挖矿中
	error_mining_reward_geted = 1304, //奖励已经领取（提示文字已经领取过了）
	error_mining_finished = 1305, //挖矿已经完成了（提示请领取奖励）
	error_mining_has_no_going = 1306, //未进入挖矿状态（挖矿未开始）
	error_mining_buy_num_error = 1307, //购买数量错误
	error_mining_sweep_is_max = 1308, //已经达到上限
	error_mining_sweepid = 1309, //扫荡ID
	error_mining_sweeep_not_finish = 1310, //还没有扫荡完成  已被提示去掉
	error_mining_power_not_enough = 1311, //体力不足
	error_mining_sweep_reward_is_get = 1312, //奖励领取过了
	error_miming_sweep_has_no_boss = 1313, //提示扫荡信息中不符合boss特征（扫荡信息中不存在boss）
	error_cannot_reset = 1314,
	error_buy_sweep_index = 1315,
	error_sweep_has_not_open = 1316,
	error_mining_resources_not_enough = 1401, //资源不够
	error_is_buyed_vip_gift = 1402,
	error_buy_count_is_max = 1403,
	error_charge_num_not_enough = 1501, //充值数额不足
	error_cumulative_num_not_enough = 1502, //累计兑换不足
	error_exchange_is_max = 1503, //兑换已达上限
	error_is_buyed_fund = 1504, //已购买基金
	error_has_not_buyed_fund = 1505, //未购买基金
	error_reward_is_geted = 1506, //奖励已领取
	error_server_fund_not_enough = 1507, //该服基金不足
	error_task_taskid = 1601, //任务ID错误
	error_task_status = 1602, //任务状态错误
	error_task_time_end = 1603, //任务刷新时间已到(或者替换任务时间为结束时间)
	error_score_rewardid = 1701, //积分奖励ID错误
	error_activity_not_open = 1702, //活动未开启
	error_score_not_enough = 1703, //积分不足
	error_has_get_reward = 1704, //奖励已领取
	error_permission_denied = 1801, //权限不允许(修改)
	error_player_has_union = 1802, //玩家已经拥有公会
	error_union_name_conflict = 1803, //已存在的公会名字
	error_union_name_length = 1804, //公会名字长度非法
	error_union_invalid_name = 1805, //无效的公会名字
	error_not_find_union = 1806, //没有找到公会
	error_union_id = 1807, //公会ID出错
	error_union_has_joined = 1808, //已创建公会
	error_union_full_ask = 1809, //申请列表满
	error_union_has_asked = 1810, //已申请
	error_not_has_union = 1811, //玩家没有公会
	president_cannot_leave = 1812, //会长不能离开公会
	error_set_conditon = 1813, //设置条件
	error_has_not_this_meneber = 1814, //没有这个人
	error_set_position = 1815, //设置职位
	error_position_max = 1816, //职位人数达到上限(提升为长老和恢复为会员)
	error_meneber_max = 1817, //公会人数满了
	error_has_give_request = 1818, //已请求
	error_not_has_this_psc_card = 1819, //玩家没有此神器
	error_not_has_give_request = 1820, //没有该请求
	error_give_num = 1821, //赠送次数
	error_request_end_time = 1822, //请求过时
	error_cannot_get = 1823, //无法领取
	error_is_max_give_num = 1824, //已达今日最大帮忙次数
	error_request_get_max = 1825, //帮我获取竞技场次数已到上限
	error_enter_union_cd = 1826,
	error_notic_has_invalid_name = 1827,
	error_has_watered = 1828, //已浇水
	error_Mature_is_full = 1829, //成熟已满
	error_has_Fertilizer = 1830, //已施肥
	error_has_pick = 1831, //已采集
	error_has_not_mature = 1832, //未成熟
	error_union_level_too_low = 1833, //公会等级过低
	error_tree_is_max = 1834, //二级树木到上限
	error_honor_is_not_enough = 1835, //个人公会荣誉值不足
	error_Launch_is_full = 1836, //残留已满
	error_not_spar_num = 1837, //没有贡献点数
	error_lanch_has_not_full = 1838, //残留未满
	error_has_Coin = 1839, //已投币
	error_not_fertilize_num = 1840, //公会肥料不足
	error_smelte_is_max = 1841, //熔炼次数已到最大
	error_unionlevel_is_max = 1842, //公会建设度数值已到最大
	error_has_prayed = 1843, //已祈福
	error_not_open = 1844, //boss尚未开启
	error_boss_has_called = 1845, //boss已被召唤
	error_boss_has_leave = 1846, //boss已离开
	error_call_count_max = 1847, //召唤次数已到上限
	error_battle_boss_cd = 1848, //boss战斗cd
	error_onbattle_card = 1901, //卡牌重复
	error_has_pass_index = 1902, //已通关
	error_not_open_index = 1903, //不符合开放条件
	error_train_index = 1904, //ID不合法
	error_has_opened = 1905, //已开启
	error_max_resetcount = 1906, //达到最大次数
	error_is_dead = 1907, //卡牌死亡
	error_is_not_dead = 1908, //卡牌未死亡
	error_buff_not_exist = 1909, //buff 不存在
	error_hp_is_full = 1910, //HP已满
	error_mp_is_full = 1911, //MP已满
	error_rage_is_full = 1912, //rage已满
	error_miracle_not_open = 2001, //噩梦未开启
	error_miracle_in_cd = 2002, //cd时间未完毕
	error_has_no_boss = 2003, //无boss
	error_has_no_myboss = 2004, //无自己的boss
	error_convoy_not_exit = 2101, //护送未开启
	error_gadget_num_not_enough = 2102, //道具不足
	error_not_can_gadget = 2103, //无法使用
	error_has_gadget = 2104, //已使用过道具
	error_not_player_convoy = 2105, //护送中不能拦截
	error_not_convoy_num = 2106, //护送次数不足
	error_convoy_team_is_max = 2107, //护送队伍被拦截到上限
	error_cardlist_length = 2108, //护送卡牌数量不足
	error_card_not_exit = 2109, //未满足护送卡牌条件
	error_not_gadget_num = 2110, //拦截次数不足
	error_convoy_time_not_over = 2111, //护送未结束
	error_card_is_convoying = 2112, //其中有卡牌行动正在护送中
	error_cannot_gadget_yourself = 2113, //不能拦截自己
	error_convoy_is_finish = 2114, //护送已结束
}
