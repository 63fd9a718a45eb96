/*
 * Static senders for the shop commands. Each fills its request object, sends it on the SHOP module
 * through GameSocket and shows the waiting overlay, which UIShopReception hides when the reply
 * comes. Replies are handled only there; none of these methods returns data.
 */
using LitJson;

public class UIShopRequest
{
    public static void BuyItem(ShopType shopType, int index)
    {
        UIWaiting.Show();
        UIShopNetVo.BuyItemCVo vo = new UIShopNetVo.BuyItemCVo();
        // index is the slot position in the shop's cached list, as UIShopItem passes it.
        vo.index = index;
        vo.shopType = (int)shopType;
        GameSocket.SendMessage(ENetModule.SHOP, (int)UIShopCmd.BUY_ITEM, vo);
    }

    public static void GetShopInfo(ShopType shopType)
    {
        UIWaiting.Show();
        UIShopNetVo.GetShopInfoCVo vo = new UIShopNetVo.GetShopInfoCVo();
        vo.shopType = (int)shopType;
        GameSocket.SendMessage(ENetModule.SHOP, (int)UIShopCmd.GET_SHOP_INFO, vo);
    }

    public static void RefreshShop(ShopType shopType)
    {
        UIWaiting.Show();
        UIShopNetVo.RefreshShopCVo vo = new UIShopNetVo.RefreshShopCVo();
        vo.shopType = (int)shopType;
        GameSocket.SendMessage(ENetModule.SHOP, (int)UIShopCmd.REFESH_SHOP, vo); 
    }

    public static void BuyTreasure(int type)
    {
        UIWaiting.Show();
        UIShopNetVo.OpenTreasureCVo vo = new UIShopNetVo.OpenTreasureCVo();
        vo.tresureType = type;
        GameSocket.SendMessage(ENetModule.SHOP, (int)UIShopCmd.OPEN_TREASURE, vo);
    }

    public static void BuyVipGift(int vipLv)
    {
        UIShopNetVo.BuyVipGiftCVo vo = new UIShopNetVo.BuyVipGiftCVo();
        // The vipLv argument is sent as the gift id.
        vo.giftId = vipLv;
        GameSocket.SendMessage(ENetModule.SHOP, (int)UIShopCmd.BUY_VIP_GIFT, vo);
        UIWaiting.Show();
    }

    public static void GetVipGiftRecord()
    {
        // This command carries no request body.
        GameSocket.SendMessage(ENetModule.SHOP, (int)UIShopCmd.GET_BUY_VIP_GIFT_RECORD);
        UIWaiting.Show();
    }

    public static void BuyCoin(int buyNum)
    {
        UIShopNetVo.BuyGoldCVo vo = new UIShopNetVo.BuyGoldCVo();
        vo.buyNum = buyNum;
        GameSocket.SendMessage(ENetModule.SHOP, (int)UIShopCmd.DIMAOND_BUY_GOLD, vo);
        UIWaiting.Show();
    }
}
