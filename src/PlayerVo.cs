/*
 * Plain data record for one player's profile, currencies, counters and timers. It also keeps a
 * list of battle-group card ids, and both readers of that list skip ids for which the card data
 * manager returns no card.
 */
using System.Collections.Generic;
using System.Linq;


public class PlayerVo
{
    public long guid;
    public string accountId;
    public string name;
    public string icon;
    public string title;
    public int vipLevel;
    public int vipExp;
    public int level;
    public int exp;
    public int unionId;
    public string unionName;
    public int gold;
    public int diamond;
    public int defMoney;
    public long leaveGameTime;
    public int arenaMoney;
    public int killsPP;
    public int kn;
    public int sceneId;
    public int skillPoint;
    public int buyPowerNum;
    public int buyTeamFubenCounts;
    public int buyGoldCount;
    public string currGuide;
    public long nextAddPowerTime;
    public long nextFreeOpenTime;
    public int createDays;
    VIPCfg curVipCfg;

    List<long> battleGroup = new List<long>();
    /// <summary>
    /// Rebuilds the id list, keeping only ids the card manager still returns a card for, and stores
    /// the filtered list back. For example, [5, 9] with card 9 gone returns [5], and later reads
    /// start from [5].
    /// </summary>
    public List<long> GetBattleGroup()
    {
        List<long> foundIds = new List<long>();
        battleGroup.ForEach(cardId =>
        {
            if (PureSingleton<UICardDataMgr>.instance.GetCard(cardId) != null)
            {
                foundIds.Add(cardId);
            }
        });
        return battleGroup = foundIds;
    }

    public List<CardVo> cardVoList
    {
        // Filters the same way but leaves battleGroup unchanged.
        get { return battleGroup.Select(cardId => PureSingleton<UICardDataMgr>.instance.GetCard(cardId)).Where(card => card != null).ToList(); }
    }

    public VIPCfg CurVipCfg
    {
        // Looks the config up again on each read, so it always follows the current vipLevel.
        get { return curVipCfg = BaseCfgHelper<VIPCfgHelper, VIPCfg>.instance.GetCfg(vipLevel); }
    }
}
