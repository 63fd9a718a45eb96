/*
 * Loads the game's configuration tables as raw text during startup and keeps them until other code
 * takes them. Init is a coroutine that reads one table per step through AssetMgr and stores it in
 * cfgDic under its ConfigRule name. For some tables it then passes that name to a matching
 * helper's AnalysisConfig. After each step it yields, and each read also advances the loading bar
 * by index / totalNum. GetJson removes and returns a stored text, so each table can be taken only
 * once. LoadConfig reads a table on demand without touching the dictionary or the progress
 * counters.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Weltavex.Utils;

/// <summary>
/// Init reaches the object through the static instance from PureSingleton, while GetJson and
/// LoadConfig are called on it, so all of them share one cfgDic and one pair of progress counters.
/// </summary>
public class ConfigMgr : PureSingleton<ConfigMgr> {
    /// <summary>
    /// Only read at the end of Init. Unity's bool conversion on Object treats a null or destroyed
    /// bundle as false, so the unload is skipped in that case.
    /// </summary>
    private AssetBundle cfgBundle;
    #region Fields
    /// <summary>
    /// Maps a ConfigRule name to the raw text read for it. Init fills it, and GetJson drains it one
    /// key at a time.
    /// </summary>
    private Dictionary<string, string> cfgDic = new Dictionary<string, string>();
    /// <summary>
    /// Counts LoadData calls and is the numerator of the progress fraction. It is not reset
    /// anywhere in this class.
    /// </summary>
    private int index;
    /// <summary>
    /// Denominator of the progress fraction. The 30 holds only until Init overwrites it with the
    /// ConfigRule field count.
    /// </summary>
    private int totalNum = 30;
    private bool loadFinish = false;
    #endregion
    #region PublicMethods

    /// <summary>
    /// Must be driven as a coroutine, for example through StartCoroutine. Each block reads one
    /// table, adds it to cfgDic, optionally hands its key to a helper, then yields. The tables are
    /// therefore spread over successive frames, and the loading bar can repaint between them. The
    /// cleanup at the end runs only after the last block has resumed.
    /// </summary>
    public static IEnumerator Init() {

        // Treats every public field of ConfigRule, static or instance, as one table to load. The
        // bar ends exactly at 1.0 only when this count matches the number of LoadData calls below.
        // For example, 100 fields and 100 loads end at 1.0, while 100 fields and 99 loads stop at
        // 0.99.
        FieldInfo[] FieldInfos = typeof(ConfigRule).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance);
        // This must be set before the first LoadData call, or the first progress values would be
        // computed against the default 30.
        instance.totalNum = FieldInfos.Length;

        // The text is added before the helper call, so the entry is already in cfgDic when the
        // helper receives this key. Dictionary.Add throws ArgumentException if the key is already
        // present. That happens if Init runs again before GetJson has taken an earlier entry, or
        // if two ConfigRule names share a value.
        instance.cfgDic.Add(ConfigRule.CardCfg, instance.LoadData(ConfigRule.CardCfg));
        CardCfgHelper.instance.AnalysisConfig(ConfigRule.CardCfg);
        // Suspends the coroutine until the next frame. The following table is read only then.
        yield return null;

        instance.cfgDic.Add(ConfigRule.CardExpCfg, instance.LoadData(ConfigRule.CardExpCfg));
        CardExpCfgHelper.instance.AnalysisConfig(ConfigRule.CardExpCfg);
        yield return null;

        instance.cfgDic.Add(ConfigRule.CardAICfg, instance.LoadData(ConfigRule.CardAICfg));
        CardAICfgHelper.instance.AnalysisConfig(ConfigRule.CardAICfg);
        yield return null;

        // No helper is called for this table. Its text stays in cfgDic until a GetJson call with
        // this key removes it.
        instance.cfgDic.Add(ConfigRule.CardPcsCfg, instance.LoadData(ConfigRule.CardPcsCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.MonsterCfg, instance.LoadData(ConfigRule.MonsterCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.WorldCfg, instance.LoadData(ConfigRule.WorldCfg));
        WroldCfgHelper.instance.AnalysisConfig(ConfigRule.WorldCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.ItemCfg, instance.LoadData(ConfigRule.ItemCfg));
        ItemCfgHelper.instance.AnalysisConfig(ConfigRule.ItemCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.SkillCfg, instance.LoadData(ConfigRule.SkillCfg));
        SkillCfgHelper.instance.AnalysisConfig(ConfigRule.SkillCfg);
        yield return null;

        instance.cfgDic.Add(ConfigRule.SkillUpgradeCfg, instance.LoadData(ConfigRule.SkillUpgradeCfg));
        SkillUpgradeCfgHelper.instance.AnalysisConfig(ConfigRule.SkillUpgradeCfg);
        yield return null;

        instance.cfgDic.Add(ConfigRule.SkillEffectCfg, instance.LoadData(ConfigRule.SkillEffectCfg));
        SkillEffectCfgHelper.instance.AnalysisConfig(ConfigRule.SkillEffectCfg);
        yield return null;

        instance.cfgDic.Add(ConfigRule.BuffCfg, instance.LoadData(ConfigRule.BuffCfg));
        BuffCfgHelper.instance.AnalysisConfig(ConfigRule.BuffCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.CopyMainCfg, instance.LoadData(ConfigRule.CopyMainCfg));
        CopyMainCfgHelper.instance.AnalysisConfig(ConfigRule.CopyMainCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.CopyBranchCfg, instance.LoadData(ConfigRule.CopyBranchCfg));
        CopyBranchCfgHelper.instance.AnalysisConfig(ConfigRule.CopyBranchCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.CardAdvanceCfg, instance.LoadData(ConfigRule.CardAdvanceCfg));
        CardAdvanceCfgHelper.instance.AnalysisConfig(ConfigRule.CardAdvanceCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.CardUpstarCfg, instance.LoadData(ConfigRule.CardUpstarCfg));
        yield return null;

        instance.cfgDic.Add(ConfigRule.PcsCompoundCfg, instance.LoadData(ConfigRule.PcsCompoundCfg));
        PcsCompoundCfgHelper.instance.AnalysisConfig(ConfigRule.PcsCompoundCfg);
        yield return null;

        instance.cfgDic.Add(ConfigRule.CardEvolutionCfg, instance.LoadData(ConfigRule.CardEvolutionCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.DanCfg, instance.LoadData(ConfigRule.DanCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.MapCfg, instance.LoadData(ConfigRule.MapCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.WeatherCfg, instance.LoadData(ConfigRule.WeatherCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.EquipCfg, instance.LoadData(ConfigRule.EquipCfg));
        EquipCfgHelper.instance.AnalysisConfig(ConfigRule.EquipCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.EquipUpgrade, instance.LoadData(ConfigRule.EquipUpgrade));
        EquipUpgradeCfgHelper.instance.AnalysisConfig(ConfigRule.EquipUpgrade);
        yield return null;
        instance.cfgDic.Add(ConfigRule.EquipUpstar, instance.LoadData(ConfigRule.EquipUpstar));
        EquipUpstarCfgHelper.instance.AnalysisConfig(ConfigRule.EquipUpstar);
        yield return null;
        instance.cfgDic.Add(ConfigRule.MadeEquip, instance.LoadData(ConfigRule.MadeEquip));
        MadeEquipCfgHelper.instance.AnalysisConfig(ConfigRule.MadeEquip);
        yield return null;
        // LanguageCfgHelper is given one language table key after another, running from here to
        // LanguageMapCfg. Each call comes right after that table is stored.
        instance.cfgDic.Add(ConfigRule.LanguageErrorCfg, instance.LoadData(ConfigRule.LanguageErrorCfg));
        LanguageCfgHelper.instance.AnalysisConfig(ConfigRule.LanguageErrorCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.LanguageUICfg, instance.LoadData(ConfigRule.LanguageUICfg));
        LanguageCfgHelper.instance.AnalysisConfig(ConfigRule.LanguageUICfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.LanguageBattleCfg, instance.LoadData(ConfigRule.LanguageBattleCfg));
        LanguageCfgHelper.instance.AnalysisConfig(ConfigRule.LanguageBattleCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.LanguageCardCfg, instance.LoadData(ConfigRule.LanguageCardCfg));
        LanguageCfgHelper.instance.AnalysisConfig(ConfigRule.LanguageCardCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.LanguageEquipCfg, instance.LoadData(ConfigRule.LanguageEquipCfg));
        LanguageCfgHelper.instance.AnalysisConfig(ConfigRule.LanguageEquipCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.LanguageGoodsCfg, instance.LoadData(ConfigRule.LanguageGoodsCfg));
        LanguageCfgHelper.instance.AnalysisConfig(ConfigRule.LanguageGoodsCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.LanguageSkillCfg, instance.LoadData(ConfigRule.LanguageSkillCfg));
        LanguageCfgHelper.instance.AnalysisConfig(ConfigRule.LanguageSkillCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.LanguageBuffCfg, instance.LoadData(ConfigRule.LanguageBuffCfg));
        LanguageCfgHelper.instance.AnalysisConfig(ConfigRule.LanguageBuffCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.LanguagePlotCfg, instance.LoadData(ConfigRule.LanguagePlotCfg));
        LanguageCfgHelper.instance.AnalysisConfig(ConfigRule.LanguagePlotCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.LanguageSystemCfg, instance.LoadData(ConfigRule.LanguageSystemCfg));
        LanguageCfgHelper.instance.AnalysisConfig(ConfigRule.LanguageSystemCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.LanguageMapCfg, instance.LoadData(ConfigRule.LanguageMapCfg));
        LanguageCfgHelper.instance.AnalysisConfig(ConfigRule.LanguageMapCfg);
        yield return null;
        // Stored without a LanguageCfgHelper call, unlike the language tables before it.
        instance.cfgDic.Add(ConfigRule.LanguageTypeCfg, instance.LoadData(ConfigRule.LanguageTypeCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.FriendCfg, instance.LoadData(ConfigRule.FriendCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.ExpressionCfg, instance.LoadData(ConfigRule.ExpressionCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.SignCfg, instance.LoadData(ConfigRule.SignCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.TotalSignCfg, instance.LoadData(ConfigRule.TotalSignCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.DayCharge, instance.LoadData(ConfigRule.DayCharge));
        yield return null;
        instance.cfgDic.Add(ConfigRule.TotalCharge, instance.LoadData(ConfigRule.TotalCharge));
        yield return null;
        instance.cfgDic.Add(ConfigRule.Exchange, instance.LoadData(ConfigRule.Exchange));
        yield return null;
        instance.cfgDic.Add(ConfigRule.PersonFund, instance.LoadData(ConfigRule.PersonFund));
        yield return null;
        instance.cfgDic.Add(ConfigRule.ServerFund, instance.LoadData(ConfigRule.ServerFund));
        yield return null;
        instance.cfgDic.Add(ConfigRule.RewardCfg, instance.LoadData(ConfigRule.RewardCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.DropOutCfg, instance.LoadData(ConfigRule.DropOutCfg));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Mining, instance.LoadData(ConfigRule.Mining));
        yield return null;
        instance.cfgDic.Add(ConfigRule.MiningDrop, instance.LoadData(ConfigRule.MiningDrop));
        yield return null;
        instance.cfgDic.Add(ConfigRule.MiningSweep, instance.LoadData(ConfigRule.MiningSweep));
        yield return null;
        instance.cfgDic.Add(ConfigRule.Boss, instance.LoadData(ConfigRule.Boss));
        yield return null;

        instance.cfgDic.Add(ConfigRule.Deep, instance.LoadData(ConfigRule.Deep));
        yield return null;
        instance.cfgDic.Add(ConfigRule.BuyCount, instance.LoadData(ConfigRule.BuyCount));
        yield return null;
        instance.cfgDic.Add(ConfigRule.Shop, instance.LoadData(ConfigRule.Shop));
        yield return null;
        instance.cfgDic.Add(ConfigRule.TreasureType, instance.LoadData(ConfigRule.TreasureType));
        yield return null;
        instance.cfgDic.Add(ConfigRule.Order, instance.LoadData(ConfigRule.Order));
        yield return null;

        instance.cfgDic.Add(ConfigRule.TeamExp, instance.LoadData(ConfigRule.TeamExp));
        yield return null;
        instance.cfgDic.Add(ConfigRule.HeadIcon, instance.LoadData(ConfigRule.HeadIcon));
        yield return null;
        instance.cfgDic.Add(ConfigRule.TitleIcon, instance.LoadData(ConfigRule.TitleIcon));
        yield return null;
        instance.cfgDic.Add(ConfigRule.VIP, instance.LoadData(ConfigRule.VIP));
        yield return null;
        instance.cfgDic.Add(ConfigRule.VIPGift, instance.LoadData(ConfigRule.VIPGift));
        yield return null;
        instance.cfgDic.Add(ConfigRule.Task, instance.LoadData(ConfigRule.Task));
        yield return null;

        instance.cfgDic.Add(ConfigRule.RandomActivity, instance.LoadData(ConfigRule.RandomActivity));
        yield return null;
        instance.cfgDic.Add(ConfigRule.ScoreReward, instance.LoadData(ConfigRule.ScoreReward));
        yield return null;
        instance.cfgDic.Add(ConfigRule.ScoreRankReward, instance.LoadData(ConfigRule.ScoreRankReward));
        yield return null;
        instance.cfgDic.Add(ConfigRule.Guide, instance.LoadData(ConfigRule.Guide));
        GuideCfgHelper.instance.AnalysisConfig(ConfigRule.Guide);
        yield return null;
        instance.cfgDic.Add(ConfigRule.GuideStep, instance.LoadData(ConfigRule.GuideStep));
        GuideStepCfgHelper.instance.AnalysisConfig(ConfigRule.GuideStep);
        yield return null;
        instance.cfgDic.Add(ConfigRule.PlatformCfg, instance.LoadData(ConfigRule.PlatformCfg));
        PlatformCfgHelper.instance.AnalysisConfig(ConfigRule.PlatformCfg);
        yield return null;
        instance.cfgDic.Add(ConfigRule.Notice, instance.LoadData(ConfigRule.Notice));
        yield return null;
        instance.cfgDic.Add(ConfigRule.RandomName, instance.LoadData(ConfigRule.RandomName));
        yield return null;
        instance.cfgDic.Add(ConfigRule.GiftConfig, instance.LoadData(ConfigRule.GiftConfig));
        yield return null;
        instance.cfgDic.Add(ConfigRule.Train, instance.LoadData(ConfigRule.Train));
        yield return null;
        instance.cfgDic.Add(ConfigRule.Tips, instance.LoadData(ConfigRule.Tips));
        yield return null;
        instance.cfgDic.Add(ConfigRule.SeasonReward, instance.LoadData(ConfigRule.SeasonReward));
        yield return null;
        instance.cfgDic.Add(ConfigRule.GotoCfg, instance.LoadData(ConfigRule.GotoCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.ModuleOpenCfg, instance.LoadData(ConfigRule.ModuleOpenCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.CritChanceSetting, instance.LoadData(ConfigRule.CritChanceSetting));
        yield return null;
        instance.cfgDic.Add(ConfigRule.GuildCfg, instance.LoadData(ConfigRule.GuildCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.GuildTreeCfg, instance.LoadData(ConfigRule.GuildTreeCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.UnionTempleCfg, instance.LoadData(ConfigRule.UnionTempleCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.UnionSmelteCfg, instance.LoadData(ConfigRule.UnionSmelteCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.UnionPrayCfg, instance.LoadData(ConfigRule.UnionPrayCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.FertilizeNumCfg, instance.LoadData(ConfigRule.FertilizeNumCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.SparNumCfg, instance.LoadData(ConfigRule.SparNumCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.GuildModuleOpenCfg, instance.LoadData(ConfigRule.GuildModuleOpenCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.GuildBossCfg, instance.LoadData(ConfigRule.GuildBossCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.TreasureBox, instance.LoadData(ConfigRule.TreasureBox));
        yield return null;
        instance.cfgDic.Add(ConfigRule.StarReward, instance.LoadData(ConfigRule.StarReward));
        yield return null;
        instance.cfgDic.Add(ConfigRule.Escort, instance.LoadData(ConfigRule.Escort));
        yield return null;
        instance.cfgDic.Add(ConfigRule.CopyBranchTypeCfg, instance.LoadData(ConfigRule.CopyBranchTypeCfg));
        yield return null;
        instance.cfgDic.Add(ConfigRule.OperActivity, instance.LoadData(ConfigRule.OperActivity));
        yield return null;
        instance.cfgDic.Add(ConfigRule.SevenDayActivity, instance.LoadData(ConfigRule.SevenDayActivity));
        yield return null;
        instance.cfgDic.Add(ConfigRule.CumulativeActivity, instance.LoadData(ConfigRule.CumulativeActivity));
        yield return null;
        instance.cfgDic.Add(ConfigRule.CollectActivity, instance.LoadData(ConfigRule.CollectActivity));
        yield return null;
        instance.cfgDic.Add(ConfigRule.BuyActivity, instance.LoadData(ConfigRule.BuyActivity));
        yield return null;
        instance.cfgDic.Add(ConfigRule.Fuben, instance.LoadData(ConfigRule.Fuben));
        yield return null;
        instance.cfgDic.Add(ConfigRule.FubenType, instance.LoadData(ConfigRule.FubenType));
        yield return null;
        instance.cfgDic.Add(ConfigRule.TeamFuben, instance.LoadData(ConfigRule.TeamFuben));
        // The TeamFuben table is passed to TeamCopyCfgHelper, so the helper name does not match
        // the key name here.
        TeamCopyCfgHelper.instance.AnalysisConfig(ConfigRule.TeamFuben);
        yield return null;
        instance.cfgDic.Add(ConfigRule.Crystal, instance.LoadData(ConfigRule.Crystal));
        yield return null;
        instance.cfgDic.Add(ConfigRule.AttrPlus, instance.LoadData(ConfigRule.AttrPlus));
        yield return null;
        instance.cfgDic.Add(ConfigRule.BattleReward, instance.LoadData(ConfigRule.BattleReward));
        yield return null;
        instance.cfgDic.Add(ConfigRule.RankReward, instance.LoadData(ConfigRule.RankReward));
        yield return null;

        // 释放资源
        if (instance.cfgBundle) {
            // Unload(true) releases the bundle together with any assets already loaded from it. It
            // is reached only after every table above has been read.
            instance.cfgBundle.Unload(true);
        }
    }
    /// <summary>
    /// Take-once lookup. The first call for a key returns its text and drops the entry. A second
    /// call, or a call for a key Init never stored, returns string.Empty. Callers therefore cannot
    /// tell a missing table from an empty one. For example, GetJson(ConfigRule.ItemCfg) twice
    /// yields the text, then "".
    /// </summary>
    public string GetJson(string key) {
        if (cfgDic.ContainsKey(key)) {
            string json = cfgDic[key];
            // Removing the entry lets the dictionary release its reference to the string once a
            // consumer holds it. This is also why a repeat call finds nothing.
            cfgDic.Remove(key);
            return json;
        }
        return string.Empty;
    }

    #endregion
    #region PrivateMethods
    
    /// <summary>
    /// Reads one table and advances the loading bar by one step. With totalNum 100, the 25th call
    /// sets index to 25 and percent to 0.25. The bar is then set to 0.25, and GetLoadConfig
    /// receives 25.0 for the label.
    /// </summary>
    private string LoadData(string cfgName) {
        string jsonValue = LoadText(cfgName);
        index++;
        // Both operands are cast to float. Integer division would give 0 for every step before the
        // last and 1 at the end.
        float percent = ((float)index) / ((float)totalNum);
        // The bar takes the 0..1 fraction, while the label text is built from the same value
        // scaled to 0..100 as a double.
        UILoadingLogic.UpdateProgressBarValue(percent, InitLanguageUtil.GetLoadConfig(percent * 100d));
        return jsonValue;
    }

    /// <summary>
    /// Single route to AssetMgr.LoadConfig, shared by the counted path through LoadData and the
    /// uncounted path through LoadConfig.
    /// </summary>
    private string LoadText(string path) {
        return AssetMgr.LoadConfig(path);
    }
    #endregion

    /// <summary>
    /// Reads a table immediately and returns its text to the caller. It does not store the text in
    /// cfgDic or move index, so GetJson cannot find what this returns and the loading bar does not
    /// change.
    /// </summary>
    public string LoadConfig(string path)
    {
        return LoadText(path);
    }
}
