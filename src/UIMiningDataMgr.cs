/*
 * Client copy of the mining field. Elements is kept sorted by index with at most one cell per
 * index. BossList is recomputed from elements whenever cells are merged or collected. SweepList
 * drives the mining red point, which is rechecked only when the sweep list changes. Full info
 * replaces the field, while later updates add cells, set finish times or mark cells collected. The
 * manager registers itself with DisposeDataMgr when it is constructed, so DisposeAll on logout
 * empties all three lists.
 */
using System.Collections.Generic;

/// <summary>
/// 挖矿数据：矿区的矿格（按位置排序）、其中还没打掉的 boss、扫荡列表。由 UIMiningReception 更新。
/// </summary>
public class UIMiningDataMgr : PureSingleton<UIMiningDataMgr>, IDispose
{
    /// <summary>
    /// 矿区全部矿格
    /// </summary>
    public List<MiningElementVo> elements = new List<MiningElementVo>();
    /// <summary>
    /// 还没打掉的 boss 矿格
    /// </summary>
    public List<MiningElementVo> bossList = new List<MiningElementVo>();
    /// <summary>
    /// 扫荡列表
    /// </summary>
    public List<MiningSweepVo> sweepList = new List<MiningSweepVo>();

    public UIMiningDataMgr()
    {
        PureSingleton<DisposeDataMgr>.instance.Add(this);
    }

    public void SetData(UIMiningNetVo.GetMiningInfoSVo vo)
    {
        SetElements(vo.elements);
        SetSweeps(vo.sweeps);
    }

    /// <summary>
    /// 换成新的矿区（获取信息、重置）
    /// </summary>
    public void SetElements(List<MiningElementVo> list)
    {
        elements = new List<MiningElementVo>();
        // A null list leaves the field empty, because AddElements skips null but still sorts and
        // refreshes the bosses.
        AddElements(list);
    }

    /// <summary>
    /// 新出现的矿格：同一位置的替换，其他的加入
    /// </summary>
    public void AddElements(List<MiningElementVo> list)
    {
        if (list != null)
        {
            foreach (MiningElementVo vo in list)
            {
                // Replacing by index keeps one cell per position. Adding a cell at index 7 when 7
                // already exists drops the old cell first.
                elements.RemoveAll(a => a.index == vo.index);
                elements.Add(vo);
            }
        }
        // Sorted after every merge so that elements stays in position order.
        elements.Sort((a, b) => a.index.CompareTo(b.index));
        RefreshBoss();
    }

    public MiningElementVo GetElement(int index)
    {
        return elements.Find(a => a.index == index);
    }

    public void SetFinishTime(int index, long finishTime)
    {
        MiningElementVo vo = GetElement(index);
        if (vo != null)
        {
            vo.finishTime = finishTime;
        }
    }

    /// <summary>
    /// 取消挖矿：正在挖的矿格不再计时
    /// </summary>
    public void CancelDigging()
    {
        foreach (MiningElementVo vo in elements)
        {
            // Collected cells keep their finishTime. Every uncollected cell is reset to 0, so
            // GetDiggingIndex afterwards returns -1.
            if (!vo.isGet)
            {
                vo.finishTime = 0;
            }
        }
    }

    /// <summary>
    /// 矿格的奖励已领取（boss 已打掉）
    /// </summary>
    public void SetGet(int index)
    {
        MiningElementVo vo = GetElement(index);
        if (vo != null)
        {
            vo.isGet = true;
            vo.finishTime = 0;
        }
        RefreshBoss();
    }

    /// <summary>
    /// 正在挖的矿格位置，没有时为 -1
    /// </summary>
    public int GetDiggingIndex()
    {
        // A cell counts as digging when it has a positive finish time and is not collected. The
        // first such cell in index order is returned.
        MiningElementVo vo = elements.Find(a => a.finishTime > 0 && !a.isGet);
        return vo == null ? -1 : vo.index;
    }

    public void SetSweeps(List<MiningSweepVo> list)
    {
        // The caller's list itself is kept, not a copy. Null becomes an empty list, so later
        // RemoveAll and Exists calls never see null.
        sweepList = list == null ? new List<MiningSweepVo>() : list;
        CheckRedPoint();
    }

    /// <summary>
    /// 扫荡奖励领取后从列表中移除
    /// </summary>
    public void RemoveSweeps(MiningSweepVo data)
    {
        sweepList.RemoveAll(a => a.id == data.id);
        CheckRedPoint();
    }

    /// <summary>
    /// 有扫荡完成、可以领取奖励时显示挖矿红点
    /// </summary>
    private void CheckRedPoint()
    {
        // The red point is on if any sweep's finishTime is at or before the current server time.
        bool show = sweepList.Exists(a => a.finishTime <= TimerManager.serviceTime);
        PureSingleton<RedPointManager>.instance.SetPoint(EMessage.RedPoint_Mining, show);
    }

    private void RefreshBoss()
    {
        // Bosses are cells whose status is Boss and that are not collected yet.
        bossList = elements.FindAll(a => a.status == (int)MiningStatus.Boss && !a.isGet);
    }

    public void Dispose()
    {
        elements = new List<MiningElementVo>();
        bossList = new List<MiningElementVo>();
        sweepList = new List<MiningSweepVo>();
    }
}
