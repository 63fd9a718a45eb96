/// <summary>
/// 挖矿界面共用的操作
/// </summary>
public class UIMiningUtil
{
    /// <summary>
    /// 购买挖矿体力：确认花费的钻石和得到的体力后发送请求
    /// </summary>
    public static void BuyPower()
    {
        // Only the confirm button sends UIMiningRequest.BuyPower; the second callback is null.
        UIDialog.ShowTwoBtn(Language.text("ui_mining_buyPowerTips", WorldRule.mining_buyPower_cost_diamond, WorldRule.mining_buyPower_get_num), UIMiningRequest.BuyPower, null);
    }
}
