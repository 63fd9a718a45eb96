/*
 * A card owned by the player, with its stats, equipment, crystals and skills held as plain fields.
 * The computed properties look up related config rows through the helper singletons on every read.
 * The card row and the advancement row are found by baseId. The upgrade and shard rows are found
 * by a key built from the card type and the current star.
 */
using System.Collections.Generic;
using battle;

/// <summary>
/// 玩家拥有的一张卡牌（服务器下发）
/// </summary>
public class CardVo
{
    public long cardId;
    public int baseId;              //卡牌配置 id（CardCfg）
    public int level;
    public int exp;
    public int star;
    public int fighting;
    public ECardCareer career;
    public int element;
    public string name;             //名字（语言 key）

    public int hp;
    public int mp;
    public int patk;
    public int matk;
    public int pdef;
    public int mdef;
    public int movement;
    public float jump;
    public int speed;
    public int eva;
    public int hit;
    public int critical;
    public int resistCritical;

    public bool isDecompose;        //获得时已转为碎片
    public bool isTrainDead;        //训练营中阵亡
    public float trainHp = 1;       //训练营剩余血量比例，1 为满
    public float trainMp = 1;
    public bool isConvoy;           //护送中
    public GameType.GetWayType wayType;

    public List<CardSkillVo> skillList = new List<CardSkillVo>();
    public List<long> equipList = new List<long>();         //穿戴的装备 id
    public List<EquipVo> TheEquipList = new List<EquipVo>();//穿戴的装备
    public List<CrystalData> crystalVos = new List<CrystalData>();

    public CardCfg cfg
    {
        get { return CardCfgHelper.instance.GetCfg(baseId); }
    }

    /// <summary>
    /// 普通进阶的消耗（按卡牌配置 id）
    /// </summary>
    public CardAdvanceCfg AdvanceCfg
    {
        get { return BaseCfgHelper<CardAdvanceCfgHelper, CardAdvanceCfg>.instance.GetCfg(baseId); }
    }

    /// <summary>
    /// 升星消耗，满星时为 null
    /// </summary>
    public CardUpstarCfg UpstarCfg
    {
        // Key example: type 2 at 3 stars gives "2_3". Reading this needs cfg, so it throws if
        // baseId has no CardCfg row.
        get { return CardUpstarCfgHelper.instance.GetCfg((int)cfg.type + "_" + star); }
    }

    /// <summary>
    /// 分解得到的碎片数
    /// </summary>
    public CardPcsCfg PcsCfg
    {
        get { return CardPcsCfgHelper.instance.GetCfg((int)cfg.type + "_" + star); }
    }

    /// <summary>
    /// 技能的类型（请求里用来指明哪个技能）
    /// </summary>
    public ESkillType GetSkillType(HSkillInfo skillInfo)
    {
        // Precondition: the skill id must be in skillList; otherwise Find returns null and reading
        // skillType throws.
        return skillList.Find(a => a.skillId == skillInfo.id).skillType;
    }

    /// <summary>
    /// 卡牌的技能，按 skillList 的顺序
    /// </summary>
    public List<HSkillInfo> SkillInfos
    {
        // Builds new HSkillInfo objects on every read, so changes made to them are not written
        // back to skillList.
        get { return skillList.ConvertAll(a => new HSkillInfo(a.skillId, a.level)); }
    }
}
