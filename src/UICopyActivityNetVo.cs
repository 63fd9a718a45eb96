/*
 * Message shapes for the activity dungeon module: the info reply lists each dungeon type with its
 * remaining count, and the enter request carries the chosen dungeon id.
 */
using System.Collections.Generic;

public class UICopyActivityNetVo
{
    /// <summary>
    /// 活动副本信息
    /// </summary>
    public class GetFubenInfoSVo
    {
        public List<FubenTypeInfoVo> fubenTypes = new List<FubenTypeInfoVo>();
    }

    /// <summary>
    /// 一种活动副本（FubenType）今天的剩余次数
    /// </summary>
    public class FubenTypeInfoVo
    {
        public FubenType type;
        public int canFinishNum; // 剩余可打次数
    }

    public class EnterBattleCVo
    {
        public int fubenId; // FubenCfg.id
    }
}
