/*
 * Singleton holding the copy screen's client state: the server copy info set by SetCopyInfo and
 * the chosen branch type. Its helpers read or update these and post messages so views refresh. It
 * registers with DisposeDataMgr when constructed, and Dispose resets only the branch type to 0.
 */
using UnityEngine;


public class UICopyDataMgr : PureSingleton<UICopyDataMgr>, IDispose
{

    /// <summary>
    /// 0 means no branch type is chosen; UICopyPanel hides the branch list until it is above 0.
    /// </summary>
    public int CurrentBranchType = 0;


    public UICopyDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }
    /// <summary>
    /// 当前BranchType
    /// </summary>
    public CopyBranchTypeCfg BranchType
    {
        get { return BaseCfgHelper<CopyBranchTypeCfgHelper, CopyBranchTypeCfg>.instance.GetCfg(CurrentBranchType); }
    }

    /// <summary>
    /// 副本详细信息
    /// </summary>
    public UICopyNetVo.FubenInfoSVo copyInfo { get; private set; }

    /// <summary>
    /// 副本信息更新
    /// </summary>
    /// <param name="sVo">S vo.</param>
    public void SetCopyInfo(UICopyNetVo.FubenInfoSVo sVo)
    {
        copyInfo = sVo;
        // The type is picked only while still 0 and once the step reaches the first type's evolve;
        // it takes the step value, e.g. step 4 with first evolve 3 selects 4.
        if (CurrentBranchType == 0 && copyInfo.copyCfg.step >= BaseCfgHelper<CopyBranchTypeCfgHelper, CopyBranchTypeCfg>.instance.GetFirst().evolve)
        {
            CurrentBranchType = copyInfo.copyCfg.step;
        }
        MessageCenter.PostMessage(EMessage.Copy_Update_Data);
    }

    /// <summary>
    /// 下张将去的主线副本Id
    /// </summary>
    public int nextPassMainId
    {
        // Before any copy info arrives, the next main level defaults to 1.
        get { return copyInfo == null ? 1 : copyInfo.nextPassMainId; }
    }

    /// <summary>
    /// 刷新支线
    /// </summary>
    public void RefreshBranch()
    {
        MessageCenter.PostMessage(EMessage.Copy_On_Refresh_Branch);
    }


    /// <summary>
    /// 获取最大进入队伍数量
    /// </summary>
    public int GetMapIntoBattleNum(int levelId, battle.EBattleType battleType)
    {
        CopyBaseCfg TempCfg;
        // Main levels read the main copy config; every other battle type reads the branch config.
        if (battleType == battle.EBattleType.Main)
        {
            TempCfg = BaseCfgHelper<CopyMainCfgHelper, CopyMainCfg>.instance.GetBaseCfg(levelId);
        }
        else
        {
            TempCfg = BaseCfgHelper<CopyBranchCfgHelper, CopyBranchCfg>.instance.GetBaseCfg(levelId);

        }
        if (TempCfg != null)
        {
            MapCfg TempMapCfg = BaseCfgHelper<MapCfgHelper, MapCfg>.instance.GetCfg(TempCfg.mapId);
            if (TempMapCfg != null)
            {
                return TempMapCfg.maxTroops;
            }
        }
        // Returns 0 when either the level config or its map config is missing.
        return 0;
    }

    public void Dispose()
    {
        CurrentBranchType =0;
    }
    /// <summary>
    /// 领取星级
    /// </summary>
    internal void SetStarRewrdIsGet(int index)
    {
        // Only indexes 1 and 2 set a flag; other values change nothing but still post the refresh.
        if (index == 1)
        {
            copyInfo.isGetReward1 = true;
        }
        else if (index == 2)
        {
            copyInfo.isGetReward2 = true;
        }
        MessageCenter.PostMessage(EMessage.Copy_StarReward_Refresh);
    }
    /// <summary>
    /// 检查领取星级
    /// </summary>
    internal bool CheckStarRewardIsGet(int index)
    {
        // Any index other than 1 reads the second reward flag.
        if (index == 1)
        {
            return copyInfo.isGetReward1;
        }
        else
        {
            return copyInfo.isGetReward2;
        }
    }
}
