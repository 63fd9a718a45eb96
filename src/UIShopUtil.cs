/*
 * Static lookups that tie shop tabs, shop types, currencies and icon sprite names together, plus
 * wrappers that format localised shop texts. Icon names for a tab or shop type go through
 * GetMoneyType and then the currency switch. Every switch has a default branch, so an unlisted
 * value gets a fallback instead of failing.
 */
using UnityEngine;
public class UIShopUtil
{
    //新增字段 策划强行塞入的特殊判断字段
    public const string TreasureAnimationName = "UI_choukadaoju_Anim";

    public static string GetIconName(UIShopTap tap)
    {
        return GetIconName(GetMoneyType(tap));
    }
    /// <summary>
    /// 获取图标名字
    /// </summary>
    public static string GetIconName(ShopType type)
    {
        // Chains three lookups: ARENASHOP maps to the Tactics tab, Tactics to Medal, and Medal to
        // its sprite name.
        return GetIconName(GetShopTap(type));
    }
    /// <summary>
    /// 获取图标名字
    /// </summary>
    public static string GetIconName(MoneyType moneyType)
    {
        // Gold and any unlisted currency share the default sprite; Power and VIPExp give an empty
        // name.
        switch (moneyType)
        {
            case MoneyType.Gold:
            default:
                return "顶-金币";
            case MoneyType.Diamonds:
                return "顶-钻石";
            case MoneyType.Medal:
                return "图标-战术硬币";
            case MoneyType.Point:
                return "星1";
            case MoneyType.Power:
                return string.Empty;
            case MoneyType.SkillPoint:
                return "图标-技能点";
            case MoneyType.GuildPoint:
                return "图标-公会硬币";
            case MoneyType.FriendPoint:
                return "图标-友情硬币";
            case MoneyType.TrainPoint:
                return "图标-训练硬币";
            case MoneyType.TeamExp:
                return "团队exp图标";
            case MoneyType.VIPExp:
                return string.Empty;
        }
    }
    /// <summary>
    /// 获取商店类型
    /// </summary>
    internal static ShopType GetShopType(UIShopTap tap)
    {
        switch (tap)
        {
            // Common and any unlisted tab map to GOLDSHOP.
            case UIShopTap.Common:
            default:
                return ShopType.GOLDSHOP;
            case UIShopTap.Tactics:
                return ShopType.ARENASHOP;
            case UIShopTap.Train:
                return ShopType.TRAINSHOP;
            case UIShopTap.Guild:
                return ShopType.GUILDSHOP;
        }
    }


    /// <summary>
    /// 获取商店类型
    /// </summary>
    internal static UIShopTap GetShopTap(ShopType type)
    {
        switch (type)
        {
            // GOLDSHOP has no case of its own and reaches Common through the default, so
            // GetShopType and GetShopTap round-trip for the four tabs.
            case ShopType.None:
            default:
                return UIShopTap.Common;
            case ShopType.ARENASHOP:
                return UIShopTap.Tactics;
            case ShopType.TRAINSHOP:
                return UIShopTap.Train;
            case ShopType.GUILDSHOP:
                return UIShopTap.Guild;
        }
    }

    /// <summary>
    /// 获取货币类型
    /// </summary>
    /// <param name="tap">Tap.</param>
    internal static MoneyType GetMoneyType(UIShopTap tap)
    {
        switch (tap)
        {
            // The Common tab and unlisted tabs pay in Diamonds.
            case UIShopTap.Common:
            default:
                return MoneyType.Diamonds;
            case UIShopTap.Tactics:
                return MoneyType.Medal;
            case UIShopTap.Train:
                return MoneyType.TrainPoint;
            case UIShopTap.Guild:
                return MoneyType.GuildPoint;
        }
    }
    internal static string GetBuyTips(ShopCfg curCfg)
    {
        // The currency's number is passed to GetItemName as an item id. Item goods get "x" and
        // their sellParam appended to the name, while card goods show the card name alone.
        return Language.text("ui_shop_wantBuy",
            curCfg.moneyNum,
            BaseCfgHelper<ItemCfgHelper,ItemCfg>.instance.GetItemName((int)curCfg.moneyType),
            curCfg.sellType==SellType.Card?
            BaseCfgHelper<CardCfgHelper,CardCfg>.instance.GetCfg(curCfg.sellId).name
            :BaseCfgHelper<ItemCfgHelper,ItemCfg>.instance.GetItemName(curCfg.sellId) + "x" + curCfg.sellParam);
    }

    internal static string GetRefreshTips(int value, string name)
    {
        return Language.text("ui_shop_refresh", value,name);
    }

    internal static string GetPriceLabel(int price)
    {
        return Language.text("ui_shop_diamondPrice", price);
    }
}
