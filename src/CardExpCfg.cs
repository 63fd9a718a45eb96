/*
 * Holds one exp value per id, looked up by the id's string form.
 */
using UnityEngine;

public class CardExpCfg : ICfg
{

    public int id;
    public int exp;

    public string GetKey()
    {
        return id.ToString();
    }
    public void Init()
    {
    }
}

public class CardExpCfgHelper : BaseCfgHelper<CardExpCfgHelper, CardExpCfg>
{

}
