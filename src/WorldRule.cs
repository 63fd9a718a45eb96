/*
 * Only int, List<int> and string fields can be filled from config. Renaming a field quietly cuts
 * it off from its WorldCfg row, and it then keeps its default.
 */
using System.Collections.Generic;

/// <summary>
/// 全局参数。默认值在这里，WorldCfg 加载后由 WroldCfgHelper 按字段名覆盖。
/// </summary>
public static class WorldRule
{
    //账号长度（字节）
    public static int player_account_minLength = 6;
    public static int player_account_maxLength = 16;
    //角色名长度（字节）
    public static int player_change_name_shortLength = 4;
    public static int player_change_name_longLength = 14;
    //购买技能点花费的钻石
    public static int card_buy_skill_point = 20;
    //重置支线花费的钻石
    public static int reset_branch_money = 50;
    //支线刷新时间（点）
    public static int refesh_branch_time1 = 12;
    public static int refesh_branch_time2 = 21;
    //商店刷新时间（点，从小到大）
    public static List<int> shop_refresh_times = new List<int> { 9, 12, 18, 21 };
    //挖矿
    public static int mining_buyBomb_cost_diamond = 10;
    public static int mining_reset_cost_item = 20202;
    public static int mining_reset_cost_diamond = 50;
    public static int mining_buyPower_cost_diamond = 20;
    public static int mining_buyPower_get_num = 10;
    //竞技场翻牌奖励倒计时（秒）
    public static int ui_jjc_rank_reward_time = 10;
    //节日活动时间
    public static string holiday_start_time = "2000-01-01";
    /// <summary>
    /// Kept as text, because the loader copies values for string fields unchanged.
    /// </summary>
    public static string holiday_end_time = "2000-01-07";
}
