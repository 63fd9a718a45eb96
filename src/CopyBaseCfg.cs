using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主线、支线关卡配置的公共部分
/// </summary>
public abstract class CopyBaseCfg : ICfg
{
    public int id;
    public int mapId;
    /// <summary>
    /// 章节
    /// </summary>
    public int step;
    /// <summary>
    /// 关卡入口在副本地图上的位置
    /// </summary>
    public Vector2 enterPoint;
    public string description;
    /// <summary>
    /// 第一组敌人 "怪物id,格子|怪物id,格子"
    /// </summary>
    public string enemyGroup1;
    /// <summary>
    /// 胜利奖励的货币（关卡详情 VictoryAward）
    /// </summary>
    public List<RewardMoney> rewardMoney = new List<RewardMoney>();
    /// <summary>
    /// 可能掉落的道具：DropOutCfg 的 group（关卡详情 DropGrid）
    /// </summary>
    public int dropGroup;

    /// <summary>
    /// 第一组敌人，x 为怪物 id
    /// </summary>
    public List<Point2> GetEnemyGroup1()
    {
        return StringUtil.StringToPoint2(enemyGroup1);
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
