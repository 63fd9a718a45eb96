/*
 * Keeps the client-side copy of the player's bag as a list of goods entries. It turns each add,
 * remove or count change into updates of the cached player currencies and into broadcast messages
 * for red-point checks and list refreshes. SetGoodsData must run first: until then bagAllList is
 * null, and only ChangeNum guards against that. In removals and count changes, ids below 100 are
 * treated as money types, so their value is mirrored into PlayerData and the id itself is posted
 * as a message. GetListByType stores its filtered result, and GetBagLibliryIndex later searches
 * that stored list.
 */
using System;
using System.Collections.Generic;
using Message;

public class UIBagDataMgr : PureSingleton<UIBagDataMgr>
{
    /// <summary>
    /// 背包数据
    /// </summary>
    public List<GoodsSVo> bagAllList { get; private set; }
    /// <summary>
    /// 筛选后背包数据
    /// </summary>
    public List<GoodsSVo> bagLibliryList { get; private set; }

    /// <summary>
    /// 背包数据
    /// </summary>
    /// <param name="itemList"></param>
    public void SetGoodsData(List<GoodsSVo> itemList)
    {
        // The incoming list is kept by reference and sorted in place by ascending baseId. A null
        // list becomes an empty one, so later lookups need no null check.
        bagAllList = itemList;
        if (bagAllList == null)
        {
            bagAllList = new List<GoodsSVo>();
        }
        bagAllList.Sort((a, b) => { return a.baseId - b.baseId; });
        // Any earlier filtered list is dropped, so GetBagLibliryIndex returns -1 until
        // GetListByType runs again.
        bagLibliryList = new List<GoodsSVo>();
    }

    /// <summary>
    /// 添加物品数据
    /// </summary>
    /// <param name="bagVo"></param>
    public void AddItem(GoodsSVo bagVo)
    {
        // The entry is appended without a duplicate check or a re-sort. ChangeNum looks the id up
        // before calling this, while the ADD_GOOD handler calls it directly.
        bagAllList.Add(bagVo);
        if (bagVo.Cfg.type == EItemType.Mineral)
        {
            MessageCenter.PostMessage(EMessage.RedPoint_Equip_Check);
        }
        //添加道具，需要计算是否有可兑换的
        MessageCenter.PostMessage(EMessage.RedPoint_Exchange_Check);

        //检查下是否是主要的货币，如果是，说明之前是没有这个数据的
        if (bagVo.Cfg.type == EItemType.Currency)
        {
            // Currency entries update the matching cached player field and post their own id as a
            // message. They skip the get-item popup and the list refresh that other items get.
            if (bagVo.baseId == (int)MoneyType.Gold)
            {
                // The gold-dependent red-point checks are deferred through the timer manager
                // rather than posted at once.
                PlayerData.playerVo.gold = bagVo.goodsNum;
                //需要检查打造的红点
                TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, () =>
                {
                    CheckRedPoint();
                });
            }
            else if (bagVo.baseId == (int)MoneyType.Diamonds)
            {
                PlayerData.playerVo.diamond = bagVo.goodsNum;
            }
            else if (bagVo.baseId == (int)MoneyType.SkillPoint)
            {
                PlayerData.playerVo.skillPoint = bagVo.goodsNum;
                //需要检查技能的红点
                MessageCenter.PostMessage(EMessage.RedPoint_CardSkill_Check);
            }
            //获得道具时发送通知
            MessageCenter.PostMessage((EMessage)bagVo.baseId);
        }
        else
        {
            // The popup shows the entry's whole count, because the item was not in the bag before.
            UIGetItemMgr.ShowGetItem(bagVo.baseId, bagVo.goodsNum, bagVo.wayType);
            MessageCenter.PostMessage(EMessage.Bag_List_Refresh);
        }
    }

    /// <summary>
    /// 移除物品
    /// </summary>
    /// <param name="itemId"></param>
    public void RemoveItem(int itemId)
    {
        // Find yields null for an absent id, and List.Remove(null) then returns false without
        // throwing, so the notifications below still fire.
        bagAllList.Remove(bagAllList.Find(bagVo => bagVo.baseId == itemId));
        // Removing a money type zeroes the cached player value and posts the id itself as a
        // message. Any other id only refreshes the bag list.
        if (itemId < 100)
        {
            MoneyType type = (MoneyType)itemId;
            if (type == MoneyType.Gold)
            {
                PlayerData.playerVo.gold = 0;
                TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, () =>
                {
                    CheckRedPoint();
                });
            }
            else if (type == MoneyType.Diamonds)
            {
                PlayerData.playerVo.diamond = 0;
            }
            else if (type == MoneyType.SkillPoint)
            {
                PlayerData.playerVo.skillPoint = 0;
                //需要检查技能的红点
                MessageCenter.PostMessage(EMessage.RedPoint_CardSkill_Check);
            }
            MessageCenter.PostMessage((EMessage)itemId);
        }
        else
        {
            MessageCenter.PostMessage(EMessage.Bag_List_Refresh);
        }
        // The mineral check reads the item config rather than the removed entry, so it works even
        // when no entry was found.
        if (ItemCfgHelper.instance.GetCfg(itemId).type == EItemType.Mineral)
        {
            MessageCenter.PostMessage(EMessage.RedPoint_Equip_Check);
        }
    }

    public int GetBagLibliryIndex(GoodsSVo vo)
    {
        // Searches only the last list produced by GetListByType and returns -1 if the id is not
        // there.
        return bagLibliryList.FindIndex(bagVo => bagVo.baseId == vo.baseId); ;
    }

    /// <summary>
    /// 根据物品类型，返回对应的物品列表
    /// </summary>
    /// <param name="goodsType"></param>
    /// <returns></returns>
    public List<GoodsSVo> GetListByType(EUIGoodsType goodsType)
    {
        // As a side effect, the filtered result replaces bagLibliryList. bagType is offset by one
        // from EUIGoodsType; for example, goodsType 0 selects entries whose bagType is 1.
        return bagLibliryList = bagAllList.FindAll(goodsVo => goodsVo.Cfg.bagType == (EBagChildType)((int)goodsType + 1)); ;
    }

    /// <summary>
    /// 获取阵营类物品的背包数据
    /// </summary>
    /// <returns></returns>
    public List<GoodsSVo> GetCampList()
    {
        // Selects each entry whose childType enum value lies between Card_Camp_1 and Card_Camp_5,
        // with both ends included.
        return bagAllList.FindAll(goodsVo => goodsVo.Cfg.childType >= EChildItemType.Card_Camp_1 && goodsVo.Cfg.childType <= EChildItemType.Card_Camp_5); 
    }

    public GoodsSVo GetItemByCfgID(int id)
    {
        return bagAllList.Find(a => a.baseId == id);
    }

    public int GetItemNum(int id)
    {
        GoodsSVo data = GetItemByCfgID(id);
        // Absent items count as 0, so callers can compare against a required amount without a null
        // check.
        return data == null ? 0 : data.goodsNum;
    }

    /// <summary>
    /// 数量改变
    /// </summary>
    /// <param name="id"></param>
    /// <param name="num"></param>
    /// <param name="wayType"></param>
    public void ChangeNum(int id, int num, GameType.GetWayType wayType)
    {
        if (bagAllList == null)
        {
            OutLog.LogError("BagAllList is null------UIBagDataMgr.cs--line.103");
            return;
        }
        // num is the new absolute count, not a delta. oldNum is captured first so the gain can be
        // computed later; for example, oldNum 3 and num 5 give a popup for 2.
        int oldNum = GetItemNum(id);
        if (num == 0)
        {
            // A count of 0 removes the entry, and the removal posts its own notifications.
            // Execution then continues, so the exchange check, the money update and the id message
            // below are posted again.
            RemoveItem(id);
        }
        else
        {
            GoodsSVo bagVo = bagAllList.Find(a => a.baseId == id);
            // An unknown id becomes a new entry handed to AddItem, which sends all of its
            // notifications itself, hence the early return.
            if (bagVo == null)
            {
                bagVo = new GoodsSVo();
                bagVo.baseId = id;
                bagVo.goodsNum = num;
                bagVo.wayType = wayType;
                AddItem(bagVo);
                return;
            }
            // Existing entries are updated in place, so any holder of this object sees the new
            // count.
            bagVo.goodsNum = num;
        }
        //改变数据之后，需要判断是否有可兑换的
        MessageCenter.PostMessage(EMessage.RedPoint_Exchange_Check);

        if (id < 100)
        {
            MoneyType type = (MoneyType)id;
            if (type == MoneyType.Gold)
            {
                PlayerData.playerVo.gold = num;
                //需要检查打造的红点
                TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, () =>
                {
                    CheckRedPoint();
                });
            }
            else if (type == MoneyType.Diamonds)
            {
                // This must run before the field is overwritten. Gains that do not come from a
                // recharge order are reported as the difference, e.g. diamonds going from 100 to
                // 150 reports 50, while decreases report nothing.
                if (wayType != GameType.GetWayType.CHARGEORDER && num > PlayerData.playerVo.diamond)
                {
                    TDGAVirtualCurrency.OnReward(num - PlayerData.playerVo.diamond, "赠予");
                }
                PlayerData.playerVo.diamond = num;
            }
            else if (type == MoneyType.SkillPoint)
            {
                //刚升级/无技能点变成有技能点时，需要检查技能的红点
                if (num == 0 || PlayerData.playerVo.skillPoint == 0)
                {
                    // Testing both the new value and the still-unchanged field catches a crossing
                    // of zero in either direction, so the assignment below must come after this
                    // check.
                    MessageCenter.PostMessage(EMessage.RedPoint_CardSkill_Check);
                }
                PlayerData.playerVo.skillPoint = num;
            }
            MessageCenter.PostMessage((EMessage)id);
        }
        else
        {
            if (ItemCfgHelper.instance.GetCfg(id).type == EItemType.Mineral)
            {
                MessageCenter.PostMessage(EMessage.RedPoint_Equip_Check);
            }
            // Only increases show the get-item popup, with the difference as its count.
            if (num > oldNum)
            {
                //获得道具时发送获得道具框
                UIGetItemMgr.ShowGetItem(id, num - oldNum, wayType);
            }
            MessageCenter.PostMessage(EMessage.Bag_List_Refresh);
        }
    }

    /// <summary>
    /// 检查碎片合成的红点
    /// </summary>
    /// <param name="recipes"></param>
    /// <returns></returns>
    public int GetCanSynthesisNum(ref List<ItemCfg> recipes)
    {
        // Collects matched recipes so they can be moved to the front of recipes afterwards; the
        // caller's list is reordered in place.
        List<ItemCfg> list = new List<ItemCfg>();
        // Walking backwards keeps the indices still to be visited valid when a matched recipe is
        // removed.
        for (int i = recipes.Count - 1; i >= 0; i--)
        {
            ItemCfg cfg = recipes[i];
            bool isMatch = false;
            for (int j = 0; j < cfg.needItem.Count; j++)
            {
                ItemData itemData = cfg.needItem[j];
                GoodsSVo vo = bagAllList.Find(a => a.baseId == itemData.item);
                if (vo == null)
                {
                    break;
                }
                if (vo.goodsNum < itemData.num)
                {
                    break;
                }
                // A recipe matches only if the loop reaches its last requirement without a break,
                // so a recipe with no requirements never matches.
                if (j == cfg.needItem.Count - 1)
                {
                    isMatch = true;
                }
            }
            if (isMatch)
            {
                list.Add(cfg);
                recipes.Remove(cfg);
            }
        }
        // list holds the matches in reverse order, and inserting each one at index 0 reverses them
        // again, so matches end up first in their original order. For example, A,B,C,D with B and
        // D matching becomes B,D,A,C.
        for (int i = 0; i < list.Count; i++)
        {
            recipes.Insert(0, list[i]);
        }
        return list.Count;
    }

    /// <summary>
    /// 背包红点检查
    /// </summary>
    public int GetBagRedPoint()
    {
        int count = 0;
        // Uses the same match test as GetCanSynthesisNum on every synthesis recipe but reorders
        // nothing; the result is the number of fully satisfied recipes.
        var cfgList = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.SynItemsList;
        int recipeCount = cfgList.Count;
        for (int i = 0; i < recipeCount; i++)
        {
            var cfg = cfgList[i];
            for (int j = 0; j < cfg.needItem.Count; j++)
            {
                ItemData itemData = cfg.needItem[j];
                GoodsSVo vo = bagAllList.Find(a => a.baseId == itemData.item);
                if (vo == null)
                {
                    break;
                }
                if (vo.goodsNum < itemData.num)
                {
                    break;
                }
                if (j == cfg.needItem.Count - 1)
                {
                    count++;
                }
            }
        }
        return count;
    }

    internal List<GoodsSVo> GetJustSell()
    {
        return bagAllList.FindAll(a => a.Cfg.childType == Message.EChildItemType.BeSell);
    }

    public bool ContainsItem(int itemID)
    {
        return GetItemByCfgID(itemID) != null;
    }

    /// <summary>
    /// Called only from the gold branches, through the deferred timer step.
    /// </summary>
    private void CheckRedPoint()
    {
        MessageCenter.PostMessage(EMessage.RedPoint_CardEvolution_Check);
        MessageCenter.PostMessage(EMessage.RedPoint_CardSkill_Check);
    }
}
