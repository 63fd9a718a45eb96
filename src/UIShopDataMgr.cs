/*
 * Caches each shop's goods by shop type, plus the ids of bought VIP gifts, filled from server
 * replies. SetData strips zero ids from a reply, replaces that shop's ShopData and posts
 * Shop_Refresh_Data. ContainsKey also loads lazily: a miss sends a GetShopInfo request, and its
 * reply later reaches SetData. SetIsBuy marks one slot sold by its position in the cached list and
 * posts Shop_BuyItem_Success, and Dispose empties both collections.
 */
using System.Collections.Generic;

public class UIShopDataMgr : PureSingleton<UIShopDataMgr>, IDispose
{
    internal Dictionary<ShopType, ShopData> allShopData = new Dictionary<ShopType, ShopData>();
    internal List<int> VIPGiftBuyID = new List<int>();
    //下次刷新时间
    public string nextRefreshTime
    {
        get
        {
            // Returns the first configured hour above the current server hour, assuming the hours
            // are sorted ascending. With hours 6, 12 and 21, at 14:xx the pair 12/21 matches and
            // "21:00" is returned; at 22:xx or 03:xx no pair matches, so it wraps to the first
            // entry, "06:00".
            var curTime = TimerUtils.GetServerTime();
            var timeList = WorldRule.shop_refresh_times;
            for (int i = 0; i < timeList.Count - 1; i++)
            {
                if (curTime.Hour >= timeList[i] && curTime.Hour < timeList[i + 1])
                {
                    return string.Format("{0:D2}", timeList[i + 1]) + ":00";
                }
            }
            return string.Format("{0:D2}", timeList[0]) +":00";  
        }
    }

    public UIShopDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    //设置存储
    public void SetData(UIShopNetVo.GetShopInfoSVo vo)
    {
        // Runs before ShopData is built so goods and isSold are already trimmed, because ShopData
        // keeps these same list objects.
        CheckData(vo);
        var shopdata = new ShopData(vo.goods, vo.isSold, vo.refreshCountToDay);
        if (allShopData.ContainsKey(vo.shopType))
        {
            allShopData[vo.shopType] = shopdata;
        }
        else
        {
            allShopData.Add(vo.shopType, shopdata);
        }
        MessageCenter.PostMessage(EMessage.Shop_Refresh_Data, vo.shopType);
    }

    //检查是否有Id为0的商品,有就删了(服务器bug)
    void CheckData(UIShopNetVo.GetShopInfoSVo vo)
    {
        // Each call removes one zero id and recurses until none is left, dropping the isSold entry
        // at the same position so both lists stay aligned. For example, goods 5,0,7,0 with sold
        // false,true,false,false ends as 5,7 and false,false.
        var index=vo.goods.FindIndex(a=>a==0);
        if (index==-1)
        {
            return;
        }
        vo.goods.RemoveAt(index);
        vo.isSold.RemoveAt(index);
        CheckData(vo);
    }

    //是否有
    public bool ContainsKey(ShopType key)
    {
        // Returns false at once on a miss; the data only appears after the requested reply reaches
        // SetData.
        var hasData= allShopData.ContainsKey(key);
        if (!hasData)
        {
            UIShopRequest.GetShopInfo(key);
        }
        return hasData;
    }
    internal void SetIsBuy(ShopType shopType, int index)
    {
        // index is the slot position in the cached list after zero ids were removed; shopType must
        // already be cached or the dictionary lookup throws.
        allShopData[shopType].itemSold[index] = true;
        MessageCenter.PostMessage(EMessage.Shop_BuyItem_Success, shopType, index);
    }

    
    internal void SetVIPGift(List<int> buy)
    {
        VIPGiftBuyID = buy;
    }

    public void Dispose()
    {
        allShopData.Clear();
        VIPGiftBuyID.Clear();
    }
}
/// <summary>
/// Holds one shop's goods ids and sold flags as parallel lists with the same index per slot; the
/// constructor keeps the lists it is given rather than copying them.
/// </summary>
public class ShopData
{
    public List<int> shopItems = new List<int>();
    public List<bool> itemSold = new List<bool>();
    public int refreshCountToDay;
    public ShopData(List<int> shopItems, List<bool> itemSold, int refreshCountToDay)
    {
        this.shopItems = shopItems;
        this.itemSold = itemSold;
        this.refreshCountToDay = refreshCountToDay;
    }
}
