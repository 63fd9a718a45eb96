/*
 * Checks bag amounts before an action and shows the matching not-enough dialog when the player is
 * short. Both checks read counts through UIBagDataMgr.GetItemNum, where a missing item counts as
 * 0. The class also exposes the bomb count and a border sprite name.
 */
using UnityEngine;

public class UIBagUtil
{
    /// <summary>
    /// 检查货币是否足够
    /// </summary>
    /// <param name="type"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public static bool CheckMoneyEnough(MoneyType type,int num)
    {
        // Money types use their enum value as the item id. For example, a required 50 with 30 held
        // fails and shows the dialog.
        if (PureSingleton<UIBagDataMgr>.instance.GetItemNum((int)type) < num)
        {
            switch (type)
            {
                case MoneyType.Gold:
                    UIDialog.Show("ui_Gold_NotEnough");
                    break;
                case MoneyType.Diamonds:
                    // Only the diamond case offers an action: confirming opens the top-up panel.
                    UIDialog.ShowTwoBtn("ui_Diamonds_NotEnough", "ui_yes", "ui_no", () => { MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.Topup); }, null);
                    break;
                case MoneyType.Medal:
                    UIDialog.Show("ui_Medal_NotEnough");
                    break;
                case MoneyType.Point:
                    UIDialog.Show("ui_Point_NotEnough");
                    break;
                case MoneyType.Power:
                    UIDialog.Show("ui_Power_NotEnough");
                    break;
                case MoneyType.SkillPoint:
                    UIDialog.Show("ui_SkillPoint_NotEnough");
                    break;
                case MoneyType.GuildPoint:
                    UIDialog.Show("ui_GuildPoint_NotEnough");
                    break;
                case MoneyType.FriendPoint:
                    UIDialog.Show("ui_FriendPoint_NotEnough");
                    break;
                case MoneyType.TrainPoint:
                    UIDialog.Show("ui_TrainPoint_NotEnough");
                    break;
                // Money types without a case show no dialog but still return false.
                default:
                    break;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// 检查道具是否足够
    /// </summary>
    /// <param name="itemID"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public static bool CheckItemEnough(int itemID, int num)
    {
        // Unlike CheckMoneyEnough, every shortfall shows the same generic dialog.
        bool isEnough = PureSingleton<UIBagDataMgr>.instance.GetItemNum(itemID) >= num;        
        if (!isEnough)
        {
            UIDialog.Show("ui_Item_NotEnough");
        }
        return isEnough;
    }
          
    /// <summary>
    /// 获取炸弹数量
    /// </summary>
    /// <returns></returns>
    public static int GetBombNum()
    {
        return PureSingleton<UIBagDataMgr>.instance.GetItemNum(UIBagConst.BombID);
    }

    internal static string GetBorderName(bool isFragment)
    {
        // Returns one of two fixed sprite names, chosen by isFragment.
        return isFragment ? "图标碎片底框" : "图标底框";
    }
}
