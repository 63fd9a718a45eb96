/*
 * Message shapes for the battle protocol. CVo classes are client requests; SVo classes are server
 * replies and pushes, which HBattleReception deserializes with Util.ToObject. Several classes add
 * accessors that resolve ids through config helpers or singleton managers on every call instead of
 * caching the result. Many list fields start as empty lists, while fields with no initializer,
 * such as CardMovePushSVo.paths and the StartBattleCVo lists, start as null.
 */
using System.Collections.Generic;

namespace battle
{
    #region 请求战场
    /// <summary>
    /// battleType is a plain int here, while the init push uses the EBattleType enum.
    /// </summary>
    public class EnterBattleSceneCVo
    {
        public int battleType;            //战场类型
        public List<long> group;          //卡牌IDList
    }

    public class EnterBattleSceneSVo
    {
        /// <summary>
        /// Checked on ENTER_BATTLE_SECNE; any value other than Success shows a tip and stops
        /// processing.
        /// </summary>
        public EResultCode result;   //进入战斗返回结果结果码
    }
    #endregion



    #region 开始战斗
    public class StartBattleCVo
    {
        public List<BattleCardVo> ourarmy;         // 我方阵营, 选中的卡牌ID List
        public List<BattleCardVo> enemy;           // 敌方阵营, 选中的卡牌ID List
        public List<BattleDeleteVo> deleteVo;      // 删除的已死亡卡牌
    }

    /// <summary>
    /// Used only while in the battle scene, where it is passed to mapInfo.RequestStartBattle.
    /// </summary>
    public class StartBattleSVo
    {
        public int offensiveGroupId;        //出手部队编号
        public long offensiveCardId;        //出手卡牌id
        public long roundEndTime;             //回合结束时间戳
        public int currRound;               //当前回合数 
    }


    /// <summary>
    /// wave is passed unchanged to HBattleProcessMgr.SwitchWave.
    /// </summary>
    public class PushChangeWaveSVo
    {
        public int wave;     //波数
    }
    #endregion



    #region 使用技能
    public class UseSkillCVo
    {
        public int x;
        public int y;
        public int groupId;
        public List<AttackVo> attacks = new List<AttackVo>();                      //卡牌攻击
    }

    public class AttackVo
    {
        public long cardId;            //卡牌Id
        public ESkillType skillType;   //手动,自动
        public EMergeActor attackType;     //卡牌攻击类型
    }

    public class UseSkillSVo
    {
        public EResultCode result;   //要求使用技能返回结果码
    }


    /// <summary>
    /// One hit: the attacker's values plus the values for each defender. HSkillPlay plays each
    /// entry through HSkillEffectPlay.
    /// </summary>
    public class SingleAttackSVo
    {
        public DamageVo attackDamgeVo;                           //单体卡牌攻击
        public List<DamageVo> defenDamageVos = new List<DamageVo>();                       //单体卡牌被攻击
    }


    /// <summary>
    /// The full result of one attack as HSkillPlay plays it. All attackSVolist entries start
    /// together; then secondAttack with secondDfDamageVos; then counterattack with
    /// counterDfDamageVos. A null secondAttack or counterattack skips that stage.
    /// </summary>
    public class CardAttackPushSVo
    {
        public int attackGroupId;                        //攻击组
        public long mainAttackCardId;                     //出手卡牌id
        public ESkillType attackSkillType;                //技能攻击类型 
        public List<SingleAttackSVo> attackSVolist=new List<SingleAttackSVo>();               //技能详情列表       
        public DamageVo secondAttack;                               //二次攻击
        public DamageVo counterattack;                              //反击 
        public List<DamageVo> secondDfDamageVos=new List<DamageVo>();                 //二次攻击伤害   
        public List<DamageVo> counterDfDamageVos = new List<DamageVo>();                //反击伤害
        public bool isCardRoundOver;                   //卡牌回合是否结束
    }

    public class DamageVo
    {
        public int groupId;           //组Id
        public long cardId;           //攻击卡牌id
        public int skillId;          //技能id
        public int Absorbamage;         //吸血
        public int maxHp;            //最大生命
        public int maxMp;            //最大充能
        public int dhp;              //卡牌伤害
        public int mp;               //卡牌充能值
        public int rage;             //卡牌怒气
        public bool crit;            //暴击
        public bool eva;             //闪避
        public EElementRestrainType restrainType; //EElementRestrainType 数值看枚举文件 
        public List<int> buffList = new List<int>();         //Buff列表  对应BuffCfg        
        /// <summary>
        /// Looks the actor up in HBattleActorMgr by both groupId and cardId on every call.
        /// </summary>
        public HBattleActor Actor()
        {
            return PureSingleton<HBattleActorMgr>.instance.GetActor(groupId, cardId);
        }
        /// <summary>
        /// Resolves skillId through SkillCfgHelper on every call.
        /// </summary>
        public SkillCfg SkillCfg()
        {
            return BaseCfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(skillId);
        }

    }

    public class BattleCardBuffSVo
    {
        public int buffId;
        public int buffRemainRound;
    }

    #endregion



    #region 卡牌移动
    public class CardMoveCVo
    {
        public int groupId;      //部队编号
        public long cardId;      //出手卡牌id
        public bool isMove;      //正向移动/逆向移动  正向移动->true；逆向移动->false
        public List<Point2> paths = new List<Point2>();    //路径(起始点及路径点)
    }


    /// <summary>
    /// HBattleReception picks ExecuteMove or ExecuteBackMove from isMove and passes paths as is.
    /// paths has no initializer here, unlike CardMoveCVo.
    /// </summary>
    public class CardMovePushSVo
    {
        public int groupId;         //部队编号
        public long cardId;           //卡牌id
        public List<Point2> paths;      //路径(起始点及路径点)
        public bool isMove;       //正向移动/逆向移动  正向移动->true 逆向移动->false
        public bool isEndRound;      //是否移动完成
    }


    public class CardMoveSVo
    {
        public EResultCode result;    //卡牌移动请求结果码
    }
    #endregion



    #region 卡牌站位
    public class CardPosVo
    {
        public long cardId;            //卡牌ID
        public int index;          //卡牌站位 0-9
    }
    #endregion



    #region 卡牌回合出手结束
    public class CardRoundEndCVo
    {
        public int groupId;      //卡牌部队编号
        public long cardId;      //回合结束             
    }
    #endregion



    #region 卡牌回合出手
    public class CardRoundPushSVo
    {
        public int offensiveGroupId;         //出手部队编号
        public long offensiveCardId;      //出手卡牌id
    }
    #endregion



    #region 大回合同步数据
    /// <summary>
    /// Handed whole to HBattleRoundMgr.BigRoundStartPush while IsBattleing is set.
    /// </summary>
    public class SwitchSellGroupPushSVo
    {
        public int offensiveGroupId;         //出手部队编号
        public long offensiveCardId;      //出手卡牌id   
        public int currRound;                //当前回合数 
        public long roundEndTime;             //回合结束时间戳
        public List<BattleCardVo> ourarmyCards = new List<BattleCardVo>();      //我方部队
        public List<BattleCardVo> enemyCards = new List<BattleCardVo>();        //敌方部队
    }
    #endregion



    #region 卡牌头顶表情 
    public class SendExpressionCVo
    {
        public int groupId;             //卡牌部队编号     
        public int expressionId;             //表情ID 
    }

    public class SendExpressionSVo
    {
        public EResultCode result;    //卡牌发送嘲讽表情请求结果码  
    }
    #endregion



    #region 狂暴嘲讽
    /**
    * 推送嘲讽信息
    */
    public class PushTauntSVo
    {
        /// <summary>
        /// The whole object is posted as the Battle_Push_Taunt message payload.
        /// </summary>
        public int groupId;          //部队ID    
        public string icon;        //嘲讽头像
        public int expressionId;          //表情id
    }
    #endregion

    #region 投降
    public class SurrenderCVo
    {
        public int groupId;     //卡牌部队编号  
    }

    public class SurrenderSVo
    {
        public EResultCode result;    //卡牌投降请求结果码  
    }

    #endregion

    #region 初始化战场  
    /// <summary>
    /// HBattleReception routes this push by battleType and reconnection: a fresh JJC battle goes to
    /// UIJJCDataMgr, everything else goes to HBattleDataMgr.
    /// </summary>
    public class BattleInitPushSVo
    {
        public BattleGroupSVo ourarmy;                   //我方部队
        public BattleGroupSVo enemy;                    //敌方部队
        public int currWave;                     //当前波数
        public EBattleType battleType;         //战斗类型
        public int battleSceneId;                //战斗场景ID
        public int weatherId;                     //天气 
        public int levelId;                        //最大关卡ID
        public bool reconnection;      //是否重连
        public int offensiveGroupId;         //出手部队编号
        public long offensiveCardId;      //出手卡牌id
        public int currRound;                //当前回合数 
        public long roundEndTime;             //回合结束时间戳
        public MapCfg mapCfg
        {
            get
            {
                // Looked up through MapCfgHelper on each read, so changing battleSceneId changes
                // the returned config.
                return BaseCfgHelper<MapCfgHelper, MapCfg>.instance.GetCfg(battleSceneId);
            }
        }
        public WeatherCfg weatherCfg
        {
            get
            {
                // Resolved through WeatherCfgHelper from weatherId on each read, like mapCfg.
                return BaseCfgHelper<WeatherCfgHelper, WeatherCfg>.instance.GetCfg(weatherId);
            }
        }
    }

    public class BattleCardVo
    {
        public int groupId;     //部队
        public long cardId;     //卡牌id
        public int baseCardId;   //卡牌基础Id
        public EConfigSource configSource;  //由那个配置文件来
        public int level;   //等级
        public int maxHp;   //最大生命
        public int maxMp;   //充能
        public int hp;  //HP
        public int mp;   //当前充能
        public int rage;   //怒气 
        public int x;    //横坐标
        public int y;  //纵坐标
        public int d;    //   纵坐标0-2  横坐标0-3   前1后0    

        public string alias;   //昵称
        public bool isBoss;     //boss
        public bool isMoved;
        public List<int> usedSkills = new List<int>();
        //Buff列表  对应BuffCfg
        public List<int> buffList = new List<int>();
        /// <summary>
        /// Sets only cardId, baseCardId, x, y, d and alias. groupId, stats and flags keep default
        /// values, the lists stay empty, and configSource keeps the enum's default value.
        /// </summary>
        public static BattleCardVo CreateBattleCardVo(long mCardId, int baseCardId, int mX, int mY, int mD, string mAlias)
        {
            BattleCardVo battleCardVo = new BattleCardVo();
            battleCardVo.cardId = mCardId;
            battleCardVo.baseCardId = baseCardId;
            battleCardVo.x = mX;
            battleCardVo.y = mY;
            battleCardVo.d = mD;
            battleCardVo.alias = mAlias;
            return battleCardVo;
        }
        public bool IsCard()
        {
            // True only for EConfigSource.Card; any other source counts as not a card.
            return configSource == EConfigSource.Card;
        }
        public CardBaseCfg CardCfg()
        {
            // A Card source reads CardCfgHelper. Every other configSource value reads
            // MonsterCfgHelper, and both results are returned as CardBaseCfg, with baseCardId as
            // the key either way.
            if (configSource == EConfigSource.Card)
                return BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(baseCardId);
            else
                return BaseCfgHelper<MonsterCfgHelper, MonsterCfg>.instance.GetCfg(baseCardId);

        }
    }

    public class BattleDeleteVo
    {
        public int groupId;          //部队Id
        public long battleId;			// battle记录ID
    }

    public class BattleWageCardVo
    {
        public List<BattleCardVo> cardSVos = new List<BattleCardVo>();
    }


    public class BattleGroupSVo
    {
        public long playerId;     //玩家ID
        public int groupId;    //部队
        public string name;      //名称    
        public string icon;      //头像 
        public int totalSpeed;    //总速度
        public bool isRobot;     //是否机器人
        /// <summary>
        /// Nested lists: each BattleWageCardVo holds its own list of BattleCardVo.
        /// </summary>
        public List<BattleWageCardVo> cardSVos = new List<BattleWageCardVo>();       //上阵部队
    }

    #endregion





    #region 战斗结束 竞技场
    /// <summary>
    /// Arena ending; recorded with TDGAUtil, then handed to HBattleProcessMgr.PushJJCBattleEnd.
    /// </summary>
    public class BattleEndSVo
    {
        public long winnerPlayerId;  // 胜利方playerID
        public int winnerGroup;         //胜利方部队
        public bool isDraw;             // 是否平局
        public int straight;             // 连胜
        public int winCount;             // 胜场
        public int drawNum;              // 平场
        public int fiaureNum;            // 负场
        public RewardResultVo myReward;  // 部队奖励数据
        public int arenaScore;           // 竞技场积分
        public int arenaDan;             // 段位
    }
    #endregion

    #region 战斗结束 普通半带战斗  

    public class NormalBattleEndSVo
    {
        public int winnerGroup; // 胜利方部队
        public bool isDraw;  // 是否平局
        public EBattleType battleType;           //战斗类型
        public RewardResultVo myReward;  // 部队奖励数据
        public BattleEndParamVo paramVo;         //战斗结束全局参数
        public bool isSweep;
        public List<AddCardExpVo> cardList = new List<AddCardExpVo>();

        public RewardCfg rewardCfg
        {
            get
            {
                // When myReward is null a new, empty RewardCfg is returned instead of null;
                // otherwise the config is looked up by myReward.rewardId.
                if (myReward==null)
                {
                    return new RewardCfg();
                }
                return BaseCfgHelper<RewardCfgHelper, RewardCfg>.instance.GetCfg(myReward.rewardId);
            }
        }
    }
    public class AddCardExpVo
    {
        public long cardId;
        public int exp;
        public bool isAddLevel;
        public CardVo cardVo
        {
            get
            {
                // Fetched from UICardDataMgr by cardId on each read.
                return PureSingleton<UICardDataMgr>.instance.GetCard(cardId);
            }
        }
    }
    public class BattleEndParamVo
    {

    }

    #endregion

    #region 战斗推送相关

    public class PushIsAuto
    {
        public bool isAuto;
    }
    #endregion

    #region 战报  
    public class ReplayBattleCVo
    {
        public string videoId;  //视频id;  
    }

    /// <summary>
    /// The result code checked by HBattleReception comes from the CommonResult base class.
    /// </summary>
    public class ReplayBattleSVo : CommonResult
    {
        public List<int> actionTypes = new List<int>();  //操作类型;0发送嘲讽，1合体技，2大招;
        public List<string> actionVideos = new List<string>();  //操作视频;
    }
    #endregion

    #region BOSS活动战斗  

    public class BossBattleEndSVo
    {
        public int bossId;    //boss基础Id;  
        public int myDamage;   //己方输出伤害;  
        public EBattleType battleType;           //战斗类型 
        public string lastKillName; 
    }
    #endregion

    #region 好友切磋  
    public class FriendPkBattleEndSVo
    {
        public int winnerGroup; // 胜利方部队
        public bool isDraw;  // 是否平局 
        /// <summary>
        /// battleType is a plain int here, not EBattleType.
        /// </summary>
        public int battleType;
    }
    #endregion
}
