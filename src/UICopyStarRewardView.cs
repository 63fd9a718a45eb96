/*
 * Shows the current star count and two star reward boxes, and marks each box as opened, claimable
 * or neither. The config and the copy info are both read fresh from UICopyDataMgr on every refresh
 * and click, so UpdateView has to be called again after that data changes.
 */
using UnityEngine;

/// <summary>
/// 副本界面的星级宝箱：当前星数和两个宝箱，星数够且没领过时点击领取（UICopyRequest.GetStarReward）
/// </summary>
public class UICopyStarRewardView
{
    GameObject go;

    UILabel starNumLabel;

    GameObject[] boxes = new GameObject[2];

    public UICopyStarRewardView(GameObject mGo)
    {
        this.go = mGo;
        starNumLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "StarNum");
        for (int i = 0; i < boxes.Length; i++)
        {
            // 宝箱序号从 1 开始，与 GetStarRewardCVo.rewardIndex 一致
            int index = i + 1;
            boxes[i] = GameObjectUtil.FindChild(go, "Box" + index);
            // index is a new variable on each pass, so each box's handler keeps its own 1 or 2
            // rather than the final loop value.
            MyEventListener.Get(boxes[i]).onClick = (GameObject g) => OnBoxClick(index);
        }
    }

    StarRewardCfg starCfg
    {
        get { return BaseCfgHelper<StarRewardCfgHelper, StarRewardCfg>.instance.GetCfg(copyInfo.currStarRewardId); }
    }

    UICopyNetVo.FubenInfoSVo copyInfo
    {
        get { return PureSingleton<UICopyDataMgr>.instance.copyInfo; }
    }

    public void UpdateView()
    {
        StarRewardCfg cfg = starCfg;
        // 没有当前宝箱（配置里没有这个 id）时不显示
        go.SetActive(cfg != null);
        if (cfg == null)
        {
            return;
        }
        // Example: with 12 stars and needStar2 of 30, the label shows 12 against 30.
        starNumLabel.text = TextUtil.GetProgressText(copyInfo.currStarNum, cfg.needStar2, false);
        for (int i = 0; i < boxes.Length; i++)
        {
            int index = i + 1;
            bool isGet = PureSingleton<UICopyDataMgr>.instance.CheckStarRewardIsGet(index);
            GameObjectUtil.FindChild(boxes[i], "Opened").SetActive(isGet);
            // A box is claimable only when it is not yet claimed and the star count reaches its
            // threshold. Example: with 12 stars and thresholds of 10 and 30, box 1 shows CanGet
            // and box 2 shows neither state.
            GameObjectUtil.FindChild(boxes[i], "CanGet").SetActive(!isGet && copyInfo.currStarNum >= cfg.GetNeedStar(index));
        }
    }

    void OnBoxClick(int index)
    {
        if (PureSingleton<UICopyDataMgr>.instance.CheckStarRewardIsGet(index))
        {
            return;
        }
        int needStar = starCfg.GetNeedStar(index);
        if (copyInfo.currStarNum < needStar)
        {
            // When there are too few stars, a dialog naming the needed count is shown instead of
            // sending the request.
            UIDialog.Show(Language.text("ui_copy_starNotEnough", needStar));
            return;
        }
        UICopyRequest.GetStarReward(index);
    }
}
