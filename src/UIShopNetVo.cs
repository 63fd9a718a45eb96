/*
 * Plain data classes for the shop module's messages: buying a slot, refreshing a shop, fetching a
 * shop's goods, opening treasure boxes, buying VIP gifts and buying gold. They hold fields only.
 * For example, UITopupChoukaPanel reads OpenTreasureSVo as its panel data.
 */
using System.Collections.Generic;

/// <summary>
/// 商城模块（ENetModule.SHOP）的消息
/// </summary>
public class UIShopNetVo
{
    public class BuyItemCVo
    {
        /// <summary>
        /// 格子序号
        /// </summary>
        public int index;
        /// <summary>
        /// The request sends shopType as an int, while the replies carry the ShopType enum.
        /// </summary>
        public int shopType;
    }

    public class BuyItemSVo
    {
        public EResultCode result;
        public ShopType shopType;
        public int index;
    }

    public class RefreshShopCVo
    {
        public int shopType;
    }

    public class RefreshShopSVo
    {
        public EResultCode result;
    }

    public class GetShopInfoCVo
    {
        public int shopType;
    }

    public class GetShopInfoSVo
    {
        public EResultCode result;
        public ShopType shopType;
        /// <summary>
        /// 商品（ShopCfg id），和 isSold 一一对应
        /// </summary>
        public List<int> goods;
        public List<bool> isSold;
        /// <summary>
        /// 今天已刷新次数
        /// </summary>
        public int refreshCountToDay;
    }

    public class OpenTreasureCVo
    {
        public int tresureType;
    }

    public class OpenTreasureSVo
    {
        public EResultCode result;
        /// <summary>
        /// 下次免费开箱时间（毫秒，服务器时间）
        /// </summary>
        public long nextFreeOpenTime;
        public int tresureType;
        /// <summary>
        /// 开出的东西（TreasureBoxCfg id），按顺序展示
        /// </summary>
        public List<int> rewards;
    }

    public class BuyVipGiftCVo
    {
        public int giftId;
    }

    public class BuyVipGiftSVo
    {
        public EResultCode result;
        public int giftId;
    }

    public class BuyVipGiftRecordSVo
    {
        /// <summary>
        /// 已购买的 VIP 礼包
        /// </summary>
        public List<int> getedList;
    }

    public class BuyGoldCVo
    {
        public int buyNum;
    }

    public class BuyGoldSVo
    {
        public EResultCode result;
        /// <summary>
        /// 每次购买一条
        /// </summary>
        public List<BuyGoldRecord> records;
    }

    /// <summary>
    /// 一次购买金币：得到的金币、暴击倍数
    /// </summary>
    public class BuyGoldRecord
    {
        public int gold;
        public int crit;
    }
}
