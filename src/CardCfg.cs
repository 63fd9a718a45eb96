/*
 * Describes one card row, with raw fields filled from config data and views derived on demand.
 * Init splits the pipe-separated evolution_ids into evolutions. CanEquip resolves occupation ids
 * through EquipCfgHelper once and caches them. description passes its key through Language.text on
 * every read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardCfg : CardBaseCfg, ICfg
{
    public string baseId;
    public List<int> evolutions = new List<int>();
    public string _description;
    public ECardType type;
    public ESex sex;
    public int cardMinType;
    public int advanceTo;
    public int suitId;
    public string evolution_ids;
    public int hpTalent;
    public int mpTalent;
    public int patkTalent;
    public int matkTalent;
    public List<int> pcs;

    public List<int> occupation;


    public string QiYueIcon;

    List<EquipCfg> canEquip;
    /// <summary>
    /// 获取可装备的装备列表
    /// </summary>
    public List<EquipCfg> CanEquip
    {
        get
        {
            // The list is built only on the first read, so later changes to occupation are not
            // reflected; a null occupation throws here.
            if (canEquip == null)
            {
                canEquip = new List<EquipCfg>();
                int count = occupation.Count;
                for (int i = 0; i < count; i++)
                {
                    canEquip.Add(EquipCfgHelper.instance.GetCfg(occupation[i]));
                }
            }
            return canEquip;
        }
    }
    /// <summary>
    /// 是否在图鉴中展示（实际是判断，是否是本体卡牌）
    /// </summary>
    public bool InPokedex
    {
        get
        {
            return cardMinType == 1;
        }
    }
    public string description
    {
        get
        {
            return Language.text(_description);
        }
    }
    public void Init()
    {
        try
        {
            // For "3|5|x", 3 and 5 are added, then parsing x throws; the empty catch keeps both
            // and ends the loop.
            string[] ids = evolution_ids.Split('|');
            for (int i = 0; i < ids.Length; i++)
            {
                evolutions.Add(int.Parse(ids[i]));
            }
        }
        catch (System.Exception)
        {
        }
    }
}
