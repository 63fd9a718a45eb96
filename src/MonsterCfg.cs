/*
 * Monster rows extend the shared card base with star, actor type, and isSource and isBoss flags.
 */
using UnityEngine;

public class MonsterCfg : CardBaseCfg, ICfg
{

    public int star;

    public EActorType actorType;
    public int isSource;
    /// <summary>
    /// 1:boss 0:普通怪物
    /// </summary>
    public int isBoss;
}
public class MonsterCfgHelper : BaseCfgHelper<MonsterCfgHelper, MonsterCfg>
{
    public MonsterCfgHelper()
    {
        AnalysisConfig(ConfigRule.MonsterCfg);
    }
}
