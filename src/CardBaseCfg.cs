using System.Collections.Generic;

/// <summary>
/// 卡牌与怪物配置的公共部分（CardCfg、MonsterCfg 的基类）
/// </summary>
public abstract class CardBaseCfg : ICfg
{
    public int id;
    /// <summary>
    /// 名称（语言 key 或原文）
    /// </summary>
    public string _name;
    public string model;
    public string icon;
    public ECareerType career;
    /// <summary>
    /// 属性（元素）
    /// </summary>
    public int element;
    public string stageIcon;
    public string stageIconBg;
    public string halfBody;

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

    /// <summary>
    /// 展示模型时随机播放的技能
    /// </summary>
    public List<int> playSkillList = new List<int>();
    /// <summary>
    /// 技能列表（图鉴）
    /// </summary>
    public List<int> skillList = new List<int>();
    /// <summary>
    /// 羁绊卡牌 id
    /// </summary>
    public List<int> Fetters = new List<int>();
    /// <summary>
    /// 合体技需要的伙伴（逗号分隔的卡牌 baseId），先试 fetters1，不成再试 fetters2
    /// </summary>
    public string fetters1;
    public string fetters2;

    public string name
    {
        get
        {
            return Language.text(_name);
        }
    }

    public virtual string GetKey()
    {
        return id.ToString();
    }

    public virtual void Init()
    {
    }
}
