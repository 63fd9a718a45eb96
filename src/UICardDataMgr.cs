/*
 * Holds the player's owned cards in one list ordered by level, then fighting value, both
 * descending. A career-filtered list is kept for stepping to the next or previous card.
 * SetCardData loads and sorts the full list, and AddCard, RemoveCard and ChangeCard keep it
 * ordered and post messages. GetByCareerList sets the filtered list. The instance registers with
 * DisposeDataMgr on construction so that Dispose can clear both lists.
 */
using System.Collections.Generic;

public class UICardDataMgr : PureSingleton<UICardDataMgr>, IDispose
{
    public UICardDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    public List<CardVo> cardAllList { get; private set; }

    //设置玩家拥有的卡牌到静态数据中
    public void SetCardData(List<CardVo> cardList)
    {
        // Sorts the caller's list in place and keeps that same object. Example order: (level 10,
        // fighting 500), (10, 300), (9, 900).
        cardList.Sort(delegate(CardVo a, CardVo b)
        {
            if (a.level != b.level)
            {
                return b.level - a.level;
            }
            else
            {
                return b.fighting - a.fighting;
            }
        });
        cardAllList = cardList;
        // Resets the filtered view; it stays empty until GetByCareerList runs, so the Next/Previous
        // lookups find nothing before that.
        cardLibliryList = new List<CardVo>();
        MessageCenter.PostMessage(EMessage.RedPoint_CardPiece_Check);
        MessageCenter.PostMessage(EMessage.RedPoint_Card_Check);
    }

    //增加卡牌进表中
    public void AddCard(CardVo cardVo)
    {
        if (!cardVo.isDecompose)
        {
            // The insert goes just after the last card ranked strictly above the new one, ahead of
            // equal cards; with none above, -1 + 1 puts it first. Example: for levels 10, 8(200),
            // 8(100), a new 8(150) lands at index 2. Decomposed cards skip the list but still
            // reach SaveCard.
            cardAllList.Insert(cardAllList.FindLastIndex(a => a.level == cardVo.level ? a.fighting > cardVo.fighting : a.level > cardVo.level) + 1, cardVo);
            MessageCenter.PostMessage(EMessage.Card_List_Refresh);
            MessageCenter.PostMessage(EMessage.RedPoint_CardPiece_Check);
            MessageCenter.PostMessage(EMessage.RedPoint_Card_CheckOne, cardVo);
        }
        PureSingleton<UIGetCardMgr>.instance.SaveCard(cardVo);
    }

    //移除卡牌从表中
    public void RemoveCard(long cardId)
    {
        // An unknown id makes Find return null and Remove do nothing, yet both messages are still
        // posted.
        cardAllList.Remove(cardAllList.Find(cardVo => cardVo.cardId == cardId));
        MessageCenter.PostMessage(EMessage.Card_List_Refresh);
        MessageCenter.PostMessage(EMessage.RedPoint_Card_Remove, cardId);
    }

    //卡牌职业列表
    public List<CardVo> GetByCareerList(EUICareerType careerType)
    {
        List<CardVo> list;
        if (careerType == EUICareerType.All)
        {
            // For All, the filtered list is the full list object itself, so changes to cardAllList
            // show in it too. Other values are cast to ECardCareer, which depends on both enums
            // sharing numeric values.
            list = cardAllList;
		    this.cardLibliryList = list;
		    return list;
        }
        list = cardAllList.FindAll(cardVo => cardVo.career == (ECardCareer)careerType);
    	this.cardLibliryList = list;
    	return list;
    	
    }


    //卡牌职业列表
    public List<CardVo> cardLibliryList { get; private set; }

    public int GetCardLibliryIndex(CardVo vo)
    {
        return cardLibliryList.FindIndex(cardVo => cardVo.cardId == vo.cardId);
    }

    public CardVo GetCardLibliryNext(CardVo vo)
    {
        int index = GetCardLibliryIndex(vo);
        // The last entry returns itself. A card missing from a non-empty list gives index -1, so
        // Next returns the first entry and Previous returns the card.
        if (index >= cardLibliryList.Count - 1)
            return vo;
        return this.cardLibliryList[index + 1];
    }

    public CardVo GetCardLibliryPrevious(CardVo vo)
    {
        int index = GetCardLibliryIndex(vo);
        if (index <= 0)
            return vo;
        return this.cardLibliryList[index - 1];
    }

    //改变卡牌
    public void ChangeCard(CardVo vo, bool wantSend = true)
    {
        // Removes every entry with this id, then reinserts by rank. The card goes first if it
        // matches or beats the head on both level and fighting; otherwise it goes after the last
        // card ranked at or above it.
        this.cardAllList.RemoveAll(a => a.cardId == vo.cardId);
        if (this.cardAllList.Count == 0)
        {
            this.cardAllList.Add(vo);
        }
        else if (this.cardAllList[0].level <= vo.level && this.cardAllList[0].fighting <= vo.fighting)
        {
            this.cardAllList.Insert(0, vo);
        }
        else
        {
            int index = this.cardAllList.FindLastIndex(a =>
                a.level > vo.level || a.level == vo.level && a.fighting >= vo.fighting);
            this.cardAllList.Insert(index + 1, vo);
        }

        // The filtered list is re-placed the same way only if it already held the card, so a card
        // outside the current filter is not added.
        var viewCard = this.cardLibliryList.Find(a => a.cardId == vo.cardId);
    	if (viewCard != null)
    	{
    		this.cardLibliryList.RemoveAll(a => a.cardId == vo.cardId);
    		if (this.cardLibliryList.Count == 0)
    		{
    			this.cardLibliryList.Add(vo);
    		}
    		else if (this.cardLibliryList[0].level <= vo.level && this.cardLibliryList[0].fighting <= vo.fighting)
    		{
    			this.cardLibliryList.Insert(0, vo);
    		}
    		else
    		{
    			int index = this.cardLibliryList.FindLastIndex(a =>
    				a.level > vo.level || a.level == vo.level && a.fighting >= vo.fighting);
    			this.cardLibliryList.Insert(index + 1, vo);
    		}
    	}

        
        if (wantSend)
        {
            MessageCenter.PostMessage(EMessage.Card_Change);
        }
    }

    public CardVo GetCard(long id)
    {
        // The list is still null until SetCardData has run.
        if (cardAllList == null)
            return null;
        return cardAllList.Find(a => a.cardId == id);
    }

    public CardVo GetCardByCfgID(int id)
    {
        return cardAllList.Find(a => a.baseId == id);
    }

    public bool HaveThisCard(CardCfg card)
    {
        // Matches through pieces: any owned card whose config piece list contains the given
        // config's first piece.
        var ownedCard = cardAllList.Find(a => a.cfg.pcs.Contains(card.pcs[0]));
        return ownedCard != null;
    }

    internal void OnResetTraining()
    {
        cardAllList.ForEach(a =>
        {
            a.isTrainDead = false;
            a.trainHp = 1;
            a.trainMp = 1;
        });
    }

    internal bool GetCardIsCanEquip(CardVo card, EEquipSlot slot)
    {
        // Pets never qualify. Otherwise the result is true only when nothing fills this slot and
        // an unequipped item for it has an id listed in the card config's occupation.
        if (card.cfg.career == ECareerType.Pet)
            return false;
        var equipList = PureSingleton<UIEquipDataMgr>.instance.NotEquipList;
        var cardEquipList = card.TheEquipList;
        bool have = false;
        if (card.equipList.Count == 0 || cardEquipList.Find(a => a.equip.slot == slot) == null)
        {
            var freeEquips = equipList.FindAll(a => a.slot == slot);
            int len = freeEquips.Count;
            if (len > 0)
            {
                var wearableIds = card.cfg.occupation;
                for (int i = 0; i < len; i++)
                {
                    if (wearableIds.Contains(freeEquips[i].equipId))
                        have = true;
                }
            }
        }
        return have;
    }

    //获取副本中卡牌的列表
    internal List<CardVo> GetListByFuben(EUICareerType careerType, FubenCfg fubenCfg)
    {
        var list = cardAllList;
        // Each non-empty limit narrows the list in turn. A transfer value other than the two named
        // keeps both card types.
        if (fubenCfg.TypeCfg.careerlimit.Count > 0)
        {
            list = list.FindAll(a => fubenCfg.TypeCfg.careerlimit.Contains(a.cfg.career));
        }
        if (fubenCfg.TypeCfg.attributelimit.Count > 0)
        {
            list = list.FindAll(a => fubenCfg.TypeCfg.attributelimit.Contains(a.cfg.element));
        }
        if (fubenCfg.TypeCfg.sexlimit.Count > 0)
        {
            list = list.FindAll(a => fubenCfg.TypeCfg.sexlimit.Contains(a.cfg.sex));
        }
        if (fubenCfg.TypeCfg.transfer == TransferType.notTransfer)
        {
            list = list.FindAll(a => a.cfg.type == ECardType.Common);
        }
        else if (fubenCfg.TypeCfg.transfer == TransferType.transfer)
        {
            list = list.FindAll(a => a.cfg.type == ECardType.Evolution);
        }

        if (careerType == EUICareerType.All)
            return list;
        return list.FindAll(cardVo => cardVo.career == (ECardCareer)careerType);
    }




    public void Dispose()
    {
        // Both lists are still null when the reset comes before SetCardData.
        if (cardAllList != null)
            cardAllList.Clear();
        if (cardLibliryList != null)
            cardLibliryList.Clear();
    }
}
