/*
 * Drives one row of the ranked-arena list. Binding finds the row's widgets by child path once and
 * wires the check, challenge and sweep buttons to requests that use the row's current myData. Each
 * UpdateItem then refills the widgets from an ArenaRoleVo. Button visibility depends on both the
 * row's rank and the local player's myRank, so rows are laid out differently when the player is in
 * the top ten.
 */
using UnityEngine;

public class UIJJCRankingItem : GridPartItem, IDispose
{
    public UIJJCRankNetVo.ArenaRoleVo myData;
    //自身底图
    UISprite Di;
    //名次Sprite
    UISprite NumberSprite;
    //名次Label
    UILabel NumberLabel;
    //标题颜色
    UISprite RankColour;
    //头像
    UITexture PlayerIcon;
    //头像框
    UITexture PlayerTitleBox;
    //昵称
    UILabel PlayerName;
    //战力值
    UILabel PowerNum;
    //查看详情按钮
    GameObject CheckBtn;
    //挑战按钮
    GameObject ChallengeBtn;
    //扫荡按钮
    GameObject SweepBtn;
    GameObject MySelf;

    UIGrid BtnGrid;

    /// <summary>
    /// The click handlers read myData when clicked, not when bound, so a reused row always acts on
    /// the data set by its latest UpdateItem.
    /// </summary>
    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        Di = go.GetComponent<UISprite>();
        NumberSprite = GameObjectUtil.FindChildComponent<UISprite>(go, "NumberSprite");
        NumberLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "NumberLabel");
        RankColour = GameObjectUtil.FindChildComponent<UISprite>(go, "RankColour");
        PlayerIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "Other/PlayerIcon");
        PlayerTitleBox = GameObjectUtil.FindChildComponent<UITexture>(go, "Other/PlayerTitleBox");
        PlayerName = GameObjectUtil.FindChildComponent<UILabel>(go, "Other/PlayerName");
        PowerNum = GameObjectUtil.FindChildComponent<UILabel>(go, "Other/Power/Num");
        BtnGrid = GameObjectUtil.FindChildComponent<UIGrid>(go, "BTN");
        CheckBtn = GameObjectUtil.FindChild(go, "BTN/checkBtn");
        ChallengeBtn = GameObjectUtil.FindChild(go, "BTN/ChallengeBtn");
        SweepBtn = GameObjectUtil.FindChild(go, "BTN/SweepBtn");
        MySelf = GameObjectUtil.FindChild(go, "Myself");
        MyEventListener.Get(CheckBtn).onClick = (g) =>
        {
            UIJJCRankRequest.GetRoleInfo(myData.playerId);


        };
        MyEventListener.Get(ChallengeBtn).onClick = (g) =>
        {
            // The challenge click is checked locally against the stored remaining count. At zero
            // or below it shows a tip instead of sending; sweep has no such check.
            if (PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.restBattleCount <= 0)
            {
                UIDialog.JustShowText("ui_jjc_count_zero");
            }
            else
            {
                UIJJCRankRequest.Fight(myData.rank,myData.playerId);
            }

        };
        MyEventListener.Get(SweepBtn).onClick = (g) =>
        {
            UIJJCRankRequest.ArenaSweep(myData.rank, myData.playerId);
        };
    }

    public override void UpdateItem(object itemData)
    {
        UIJJCRankNetVo.ArenaRoleVo data = itemData as UIJJCRankNetVo.ArenaRoleVo;
        UpdateItem(data);
    }

    public void UpdateItem(UIJJCRankNetVo.ArenaRoleVo data)
    {
        go.name = "item_" + index;
        myData = data;
        // Ranks 1 to 3 show a sprite and a coloured banner picked by rank. Any other rank, for
        // example 4, hides both and prints the number in the label.
        bool isTop3 = data.rank<=3;
        NumberLabel.gameObject.SetActive(!isTop3);
        NumberSprite.gameObject.SetActive(isTop3);
        RankColour.gameObject.SetActive(isTop3);
        if (isTop3)
        {
            NumberSprite.spriteName = UIJJCUtil.GetTop3Textrue(data.rank);
            RankColour.spriteName = UIJJCUtil.GetTop3BackGround(data.rank);
        }
        else
        {
            NumberLabel.text = data.rank.ToString();
        }
        PlayerIcon.mainTexture = AssetMgr.LoadIcon(data.icon);
        // An empty or null title clears the frame texture, so a reused row does not keep the
        // previous player's frame.
        PlayerTitleBox.mainTexture = string.IsNullOrEmpty(data.title)?null:AssetMgr.LoadTexture(data.title);
        PlayerName.text = data.playerName;
        PowerNum.text = data.fight.ToString();

        // The player's own rank, not the row's, picks the layout: at myRank 10 or better, every
        // row gets the top-ten layout.
        if (PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.myRank <= 10)
        {
            SetTopTenLayout();
        }
        else
        {
            SetTopTen(myData.rank <= 10);
        }
    }

    /// <summary>
    /// Top-ten rows get the green base and other rows the blue one. The local player's own row
    /// hides all three buttons and shows the Myself marker.
    /// </summary>
    public void SetTopTen(bool isTopTen)
    {
        if (isTopTen)
        {
            Di.spriteName = "排名底框绿";
        }
        else
        {
            Di.spriteName = "排名底框蓝";
        }
        if (PlayerData.playerVo.guid == myData.playerId)
        {
            CheckBtn.SetActive(false);
            ChallengeBtn.SetActive(false);
            SweepBtn.SetActive(false);
            MySelf.SetActive(true);
        }
        else
        {
            CheckBtn.SetActive(isTopTen);
            // Challenge shows on rows outside the top ten, and on top-ten rows only when myRank is
            // 20 or better. For example, myRank 15 can challenge rank 5, but myRank 30 cannot.
            ChallengeBtn.SetActive(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.myRank <= 20 || !isTopTen);
            // Sweep shows only on rows ranked below the player: myRank 30 sees sweep on rank 31
            // but not on rank 29.
            SweepBtn.SetActive(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.myRank < myData.rank);
            MySelf.SetActive(false);
        }
        BtnGrid.Reposition();
    }

    /// <summary>
    /// For a top-ten player every row is green and sweep is always hidden. Challenge and check
    /// appear on every row except the player's own.
    /// </summary>
    public void SetTopTenLayout()
    {
        Di.spriteName = "排名底框绿";
        SweepBtn.SetActive(false);
        ChallengeBtn.SetActive(!(PlayerData.playerVo.guid == myData.playerId));
        CheckBtn.SetActive(!(PlayerData.playerVo.guid == myData.playerId));
        MySelf.SetActive((PlayerData.playerVo.guid == myData.playerId));
        BtnGrid.Reposition();
    }

    public void Dispose()
    {

    }
}
