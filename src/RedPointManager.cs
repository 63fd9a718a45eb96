/*
 * Stores one bool per red-point message and posts that message only when the stored value changes;
 * a missing entry counts as off. Friend, bag and card points are recomputed from their data
 * managers when related messages arrive, while the check messages clear the mail, mining, chat and
 * achievement points. Listeners are subscribed in the constructor, so they only exist once
 * instance has been read. CheckAll and CheckMainTop re-post stored values even when nothing
 * changed.
 */
using System.Collections.Generic;

/// <summary>
/// 红点管理：记录每个红点（RedPoint_X 消息）的状态。数据方用 SetPoint 设置，状态改变时马上发出
/// RedPoint_X(bool)；主城、主界面顶栏显示时用 CheckAll / CheckMainTop 重新发出全部状态。
/// 好友、背包、卡牌红点由数据算出（收到对应的检查消息和 Check 时重新计算），其余的由数据方设置，
/// RedPoint_X_Check（查看过）清掉。顶栏的功能菜单红点 = 卡牌、背包、装备、成就红点之一。
/// </summary>
public class RedPointManager : PureSingleton<RedPointManager>
{
    /// <summary>
    /// Keyed by the red-point message itself; GetPoint reads a missing entry as false.
    /// </summary>
    private Dictionary<EMessage, bool> points = new Dictionary<EMessage, bool>();

    public RedPointManager()
    {
        MessageCenter.AddMessage(EMessage.RedPoint_EMail_Check, () => SetPoint(EMessage.RedPoint_EMail, false));
        MessageCenter.AddMessage(EMessage.RedPoint_Mining_Check, () => SetPoint(EMessage.RedPoint_Mining, false));
        MessageCenter.AddMessage(EMessage.RedPoint_Chat_Check, () => SetPoint(EMessage.RedPoint_Chat, false));
        MessageCenter.AddMessage(EMessage.RedPoint_Achievement_Check, () => SetPoint(EMessage.RedPoint_Achievement, false));
        MessageCenter.AddMessage(EMessage.Friend_Accept_Refresh, CheckFriend);
        MessageCenter.AddMessage(EMessage.Friend_Accept_Remove, CheckFriend);
        MessageCenter.AddMessage(EMessage.RedPoint_Bag_Check, CheckBag);
        MessageCenter.AddMessage(EMessage.RedPoint_Card_Check, CheckCard);
        // A change to a single card, or its removal, triggers a full recheck of all cards.
        MessageCenter.AddMessage<CardVo>(EMessage.RedPoint_Card_CheckOne, card => CheckCard());
        MessageCenter.AddMessage<long>(EMessage.RedPoint_Card_Remove, cardId => CheckCard());
        MessageCenter.AddMessage(EMessage.RedPoint_CardEvolution_Check, CheckCard);
        MessageCenter.AddMessage(EMessage.RedPoint_CardSkill_Check, CheckCard);
        MessageCenter.AddMessage(EMessage.RedPoint_CardEquip_Check, CheckCard);
    }

    /// <summary>
    /// 好友红点：有人申请加我为好友
    /// </summary>
    private void CheckFriend()
    {
        List<OtherInfoVo> list = PureSingleton<UIFriendDataMgr>.instance.AcceptFriendList;
        // A null or empty request list means no pending requests, so the point goes off.
        SetPoint(EMessage.RedPoint_Friend, list != null && list.Count > 0);
    }

    /// <summary>
    /// 背包红点：有可以合成的物品
    /// </summary>
    private void CheckBag()
    {
        //背包数据还没收到时没有红点
        UIBagDataMgr bag = PureSingleton<UIBagDataMgr>.instance;
        SetPoint(EMessage.RedPoint_Bag, bag.bagAllList != null && bag.GetBagRedPoint() > 0);
    }

    /// <summary>
    /// 卡牌红点：有一张卡可以进阶、升级技能或穿装备
    /// </summary>
    private void CheckCard()
    {
        List<CardVo> cards = PureSingleton<UICardDataMgr>.instance.cardAllList;
        // Exists stops at the first card with any of the three points; a null card list gives off.
        bool show = cards != null && cards.Exists(card =>
            GetCardEvolutionPoint(card.cardId) || GetCardSkillPoint(card.cardId) || GetCardEquipPoint(card.cardId));
        SetPoint(EMessage.RedPoint_Card, show);
    }

    /// <summary>
    /// 卡牌可以普通进阶：有进阶目标，金币和进阶材料都够
    /// </summary>
    public bool GetCardEvolutionPoint(long cardId)
    {
        CardVo card = PureSingleton<UICardDataMgr>.instance.GetCard(cardId);
        // An advanceTo of 0 marks a card with no advancement target.
        if (card == null || card.cfg.advanceTo == 0)
        {
            return false;
        }
        CardAdvanceCfg cfg = card.AdvanceCfg;
        if (cfg == null || PlayerData.playerVo.gold < cfg.coin)
        {
            return false;
        }
        // Every required item must be owned in at least the needed num; an empty needItem list
        // passes.
        return cfg.needItem.TrueForAll(item => PureSingleton<UIBagDataMgr>.instance.GetItemNum(item.item) >= item.num);
    }

    /// <summary>
    /// 卡牌可以升级技能：有技能点
    /// </summary>
    public bool GetCardSkillPoint(long cardId)
    {
        // Beyond the card existing, only the player's skill points count, so with skillPoint above
        // 0 every owned card gets this point.
        return PureSingleton<UICardDataMgr>.instance.GetCard(cardId) != null && PlayerData.playerVo.skillPoint > 0;
    }

    /// <summary>
    /// 卡牌有空的装备栏位，并且有没穿的装备可以放进去
    /// </summary>
    public bool GetCardEquipPoint(long cardId)
    {
        CardVo card = PureSingleton<UICardDataMgr>.instance.GetCard(cardId);
        if (card == null)
        {
            return false;
        }
        // Checks each EEquipSlot value and stops at the first slot where GetCardIsCanEquip says
        // yes.
        foreach (EEquipSlot slot in System.Enum.GetValues(typeof(EEquipSlot)))
        {
            if (PureSingleton<UICardDataMgr>.instance.GetCardIsCanEquip(card, slot))
            {
                return true;
            }
        }
        return false;
    }

    public bool GetPoint(EMessage point)
    {
        bool show;
        return points.TryGetValue(point, out show) && show;
    }

    /// <summary>
    /// 设置一个红点；状态改变时发出该红点消息（影响功能菜单的红点也一起发）
    /// </summary>
    public void SetPoint(EMessage point, bool show)
    {
        // Unchanged values post nothing; e.g. setting false on a point never set is a no-op, since
        // GetPoint already returns false.
        if (GetPoint(point) == show)
        {
            return;
        }
        points[point] = show;
        MessageCenter.PostMessage(point, show);
        // These four make up FunctionPoint, so the function menu is re-posted after any one of
        // them changes.
        if (point == EMessage.RedPoint_Card || point == EMessage.RedPoint_Bag || point == EMessage.RedPoint_Equip || point == EMessage.RedPoint_Achievement)
        {
            MessageCenter.PostMessage(EMessage.RedPoint_Function, FunctionPoint);
        }
    }

    private bool FunctionPoint
    {
        get
        {
            return GetPoint(EMessage.RedPoint_Card) || GetPoint(EMessage.RedPoint_Bag) || GetPoint(EMessage.RedPoint_Equip) || GetPoint(EMessage.RedPoint_Achievement);
        }
    }

    /// <summary>
    /// 主城的红点：邮件、好友、挖矿、福利、公会
    /// </summary>
    public void CheckAll()
    {
        // CheckFriend may already post the friend point if it changed; the Post below then sends
        // it again anyway.
        CheckFriend();
        Post(EMessage.RedPoint_EMail);
        Post(EMessage.RedPoint_Friend);
        Post(EMessage.RedPoint_Mining);
        Post(EMessage.RedPoint_Welfare);
        Post(EMessage.RedPoint_Guild);
    }

    /// <summary>
    /// 顶栏的红点：聊天、背包、成就、卡牌、装备和功能菜单
    /// </summary>
    public void CheckMainTop()
    {
        // Recomputed first so that the Posts below send fresh values; the function menu is posted
        // last, from those same values.
        CheckBag();
        CheckCard();
        Post(EMessage.RedPoint_Chat);
        Post(EMessage.RedPoint_Bag);
        Post(EMessage.RedPoint_Achievement);
        Post(EMessage.RedPoint_Card);
        Post(EMessage.RedPoint_Equip);
        MessageCenter.PostMessage(EMessage.RedPoint_Function, FunctionPoint);
    }

    /// <summary>
    /// Posts the stored value even when it is unchanged, unlike SetPoint.
    /// </summary>
    private void Post(EMessage point)
    {
        MessageCenter.PostMessage(point, GetPoint(point));
    }
}
