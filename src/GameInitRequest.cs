/*
 * Drives the data loading after an account with a role logs in. AccountSuccess destroys all
 * panels, frees assets, shows the loading view, loads the main scene and sends the first batch of
 * requests. Reception counts replies to that batch and moves the loading bar. Once the count
 * reaches requestNum, Finish sends a second batch, sets dataNum to its size, and routes the player
 * to the world intro or the main city. ReceptionData counts second-batch replies and clears
 * isGettingData when they reach dataNum.
 */
using UnityEngine;
using System;
using UIFramework;

public class GameInitRequest
{
    /// <summary>
    /// Counts replies to the first batch; InitRequest resets it to zero.
    /// </summary>
    static int receptionNum = 0;
    static int requestNum = 9;
    internal static int dataNum = 16;

    public static bool isGettingData { get; set; }

    internal static int receptionDataNum = 0;

    public static bool isInitRequest { get; private set; }

    public static void AccountSuccess()
    {
        UIManager.Instance.DestoryAllPanel(true);
        Resources.UnloadUnusedAssets();
        GC.Collect();
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.LoadingScene);
        Application.LoadLevel(SceneRule.Main);
        InitRequest();
    }

    public static void InitRequest()
    {
        isInitRequest = true;

        receptionNum = 0;//计算返回数量

        UIAccountRequest.SetLanguage(SettingData.setting.langulage);
        UIRoleRequest.Ping();
        UICardRequest.RequestCardList();
        UIBagRequest.RequestGoodsList();
        UIEquipRequest.RequestEquipList();
        UICopyRequest.GetCopyInfo();
        UIJJCRequest.GetArenaInfo();
        UIChatRequest.GetChatList();
        UIEscortRequest.GetConvoyInfo();
        UICopyActivityRequest.GetFubenInfo();
        UIOperateRequest.GetSevenAtiveActivty();
    }

    public static void Reception()
    {
        receptionNum++;
        ChangeLoading(receptionNum);
        // This tests equality, so Finish fires once; further calls push the count past requestNum
        // and never trigger it again.
        if (receptionNum == requestNum)
        {
            Finish();
        }
    }

    public static void ReceptionData()
    {
        receptionDataNum++;
        if (receptionDataNum == dataNum)
        {
            isGettingData = false;
            UIWaiting.Hide();
        }
    }

    static void Finish()
    {
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LoadingScene);
        isInitRequest = false;
        isGettingData = true;
        receptionDataNum = 0;
        UIWaiting.Hide();
        UIMainCityDataMgr.isGameing = true;
        if (PlayerData.playerVo.unionId != 0)
        {
            // This matches the second batch: the 20 requests sent below plus the two guild ones
            // make 22.
            dataNum = 22;
            UIGuildRequest.GetEventList();
            UIGuildRequest.GetApplyList();
        }
        else
        {
            dataNum = 20;
        }
        UIMiracleRequest.GetMiracleInfo();
        UIFriendRequest.GetFriendList();
        UIFriendRequest.AcceptFriend();
        UIEmailRequest.GetEmailList();
        UISignRequest.GetSignInfo();
        UISignRequest.GetFirstChargeStatus();
        UIMiningRequest.GetMiningInfo();
        UIShopRequest.GetVipGiftRecord();
        UITaskRequest.GetTaskList(TaskType.Achievement, false);
        UITaskRequest.GetTaskList(TaskType.NoviceWelfare, true);
        UITaskRequest.GetTaskList(TaskType.EveryDay, false);
        UIActivityRequest.GetActivityInfo();
        UIOperateRequest.GetCumulativeInfo(1);
        UIOperateRequest.GetCumulativeInfo(2);
        UIOperateRequest.GetFestivalActivitysInfo(4);
        UIOperateRequest.GetFestivalActivitysInfo(5);

        UIWelfareRequest.GetChargeInfo();
        UIWelfareRequest.GetFundInfo();
        UIWelfareRequest.GetExchangeInfo();

        UIJJCRankRequest.GetRankArenaInfo();

        // A next main stage id of 1 marks a new role. Such a role goes to the first stage instead
        // of the main city.
        if (UICopyDataMgr.instance.copyInfo != null && UICopyDataMgr.instance.copyInfo.nextPassMainId == 1)
        {
            //新角色先看世界观，关闭时由 SkipWeltanschauung 进入第一关；世界观打不开时直接进入
            if (!WeltanschauungLogic.Show())
            {
                UIRoleRequest.EnterMainScene();
                UICopyRequest.EnterCopy(UICopyDataMgr.instance.copyInfo.nextPassMainId, battle.EBattleType.Main);
            }
        }
        else
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.MainCity);
            UIRoleRequest.EnterMainScene();
        }
    }

    public static void SkipWeltanschauung()
    {
        // Removes any pending timer for this method so it cannot run a second time.
        TimerManager.instance.RemoveHandler(SkipWeltanschauung);
        WeltanschauungLogic.Destroy();
        UIRoleRequest.EnterMainScene();
        UICopyRequest.EnterCopy(UICopyDataMgr.instance.copyInfo.nextPassMainId, battle.EBattleType.Main);
    }

    static void ChangeLoading(int value)
    {
        // For example, 3 replies out of 9 give 0.333, shown as loading 33.33%.
        float progress = (float)value / requestNum;
        MessageCenter.PostMessage(EMessage.Loading_Map_Set_Value, progress, string.Format("loading {0:F}%", progress * 100));
    }
}
