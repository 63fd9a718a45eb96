/*
 * Wires each main-city button on the panel to an action, and keeps the panel's red-dot marks and
 * lock states in step with game messages. Buttons post Open_View with a panel id, send a request
 * through a request class, or send a request and register a panel id with OpenViewMgr. Some panels
 * open only when a later message arrives, such as Friend_Open_View and EscortInfo_Get. AddObserver
 * and RemoveObserver must stay mirror images, so that every subscription is undone with the same
 * handler.
 */
using UIFramework;
using UnityEngine;

public class UIMainCityLogic : UIBaseLogic<UiMainCityPanel>
{
    public override void Show(EPanelID mPanelId, PanelData mData = null)
    {
        base.Show(mPanelId, mData);
        // Runs after base.Show, so the top bar is requested every time the main city is shown.
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.MainTopBar);
    }

    protected override void InitPanel()
    {
        panel.OnCopyBtn = (go) =>
        {
            UIPanelWaiting.ShowPanel(EPanelID.Copy);
        };
        panel.OnJJCBtn = (go) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.JJCMenu);
        };
        panel.OnFriendBtn = (go) =>
        {
            // This only requests the friend list; the Friend panel opens from OnFriend when
            // Friend_Open_View is posted.
            UIFriendRequest.GetFriendList();
        };
        // Called with no argument, so the welfare enter type defaults to FirstTopup, the same
        // value that OnFirstTopup passes explicitly.
        panel.OnWekfare = (go) =>
        {
            PureSingleton<UIMainCityUtil>.instance.SetWelfareRequestNum();
        };
        panel.OnMail = (go) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Mail);
        };
        panel.OnMining = (GameObject g) =>
            {
                UIMiningRequest.GetMiningInfo();
            };
        panel.OnShop = (GameObject g) =>
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Shop);
            };
        panel.OnTopup = (GameObject g) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Topup);
        };
        panel.OnGetCard = (GameObject g) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.TreasurePanel);
        };
        panel.OnTimeTreasure = (GameObject g) =>
        {
            UIActivityRequest.GetTimeTreasure();
        };
        panel.OnDiscountActivity = (GameObject g) =>
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.DiscountActivity);
            };
        panel.OnGuild = (GameObject g) =>
        {
            // A unionId of 0 requests the guild list; any other value requests that guild's info.
            if (PlayerData.playerVo.unionId == 0)
                UIGuildRequest.GetGuildList();
            else
                UIGuildRequest.GetGuildInfo();
        };
        panel.OnTraining = (GameObject g) =>
        {
            UIPanelWaiting.Show();
            UITrainingCampRequest.GetTrainInfo();
        };
        panel.OnJJCRank = (GameObject g) =>
        {
            UIJJCRankRequest.GetRankingRank();
            // Unlike the Open_View buttons, this sends the rank request and registers JJCRank with
            // OpenViewMgr instead of opening the panel here.
            PureSingleton<OpenViewMgr>.instance.AddView(EPanelID.JJCRank);
        };
        panel.OnGmBtn = (go) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.GiftGm);
        };
        panel.OnMiracle = (GameObject g) =>
        {
            UIMiracleRequest.GetMiracleInfo();
            PureSingleton<OpenViewMgr>.instance.AddView(EPanelID.MiracleBattle);
        };
        panel.OnFirstTopup = (GameObject g) =>
            {
                PureSingleton<UIMainCityUtil>.instance.SetWelfareRequestNum(UIWelfareType.FirstTopup);
            };
        panel.OnNovice = (GameObject g) => {
            PureSingleton<UIMainCityUtil>.instance.SetWelfareRequestNum(UIWelfareType.NoviceWelfare);
        };
        panel.OnTips = (GameObject g) =>
            {
                panel.ShowTips();
            };
        panel.OnEscort = (GameObject g) =>
            {
                UIEscortRequest.GetConvoyInfo();
            };
        panel.OnTeamCopy = (GameObject g) =>
            {
                UIPanelWaiting.ShowPanel(EPanelID.TeamCopy);
            };
        panel.OnActivityCopy = (GameObject g) =>
            {
                UICopyActivityRequest.GetFubenInfo();
                PureSingleton<OpenViewMgr>.instance.AddView(EPanelID.CopyActivityDoor);
            };
        panel.OnOperate = (GameObject g) =>
        {
            // The seven-day path needs both createDays <= 7 and an untaken reward. With createDays
            // 7 and isGetSevenReward false, it sets isOpenSeven and requests the seven-day
            // activity; createDays 8, or a taken reward, falls through to GetCard.
            if (PlayerData.playerVo.createDays <= 7 && PureSingleton<UIOperateDataMgr>.instance.sevenVo.isGetSevenReward==false)
            {
                PureSingleton<UIOperateDataMgr>.instance.isOpenSeven = true;
                UIOperateRequest.GetSevenAtiveActivty();
            }
            else
            {
                UIOperateRequest.GetCard();
            }
        };
        

        // Level_Refresh gets two handlers, OnCheckGuide and SetAllLock; Achievement_IsFinished
        // uses the int overload of OnCheckGuide.
        panel.AddObserver = () =>
        {
            MessageCenter.AddMessage(EMessage.Friend_Open_View, OnFriend);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_EMail, panel.SetMailMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Friend, panel.SetFriendMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Mining, panel.SetMiningMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Welfare, panel.SetWelfareMark);
            MessageCenter.AddMessage<bool>(EMessage.RedPoint_Guild, panel.SetGuildMark);

            MessageCenter.AddMessage(EMessage.Level_Refresh, OnCheckGuide);
            MessageCenter.AddMessage<int>(EMessage.Achievement_IsFinished, OnCheckGuide);
            MessageCenter.AddMessage(EMessage.Back_Main_City, panel.CheckAllState);
            MessageCenter.AddMessage(EMessage.Activity_OnRandomStateChange, panel.UpdateActivity1State);
            MessageCenter.AddMessage(EMessage.Level_Refresh, panel.SetAllLock);
            MessageCenter.AddMessage(EMessage.Welfare_GetNoviceInfo, panel.CheckNoviceBtn);
            MessageCenter.AddMessage(EMessage.EscortInfo_Get, OpenEscortPanel);
            MessageCenter.AddMessage(EMessage.Miracle_SetInfo, OnSetMiracle);
            MessageCenter.AddMessage(EMessage.RedPoint_FirstTopup_Check, panel.FristTopupCheck);
        };
        // Must remove exactly the handlers and generic types added in AddObserver; a missing pair
        // leaves that handler subscribed.
        panel.RemoveObserver = () =>
        {
            MessageCenter.RemoveMessage(EMessage.Friend_Open_View, OnFriend);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_EMail, panel.SetMailMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Friend, panel.SetFriendMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Mining, panel.SetMiningMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Welfare, panel.SetWelfareMark);
            MessageCenter.RemoveMessage<bool>(EMessage.RedPoint_Guild, panel.SetGuildMark);

            MessageCenter.RemoveMessage(EMessage.Level_Refresh, OnCheckGuide);
            MessageCenter.RemoveMessage<int>(EMessage.Achievement_IsFinished, OnCheckGuide);
            MessageCenter.RemoveMessage(EMessage.Back_Main_City, panel.CheckAllState);
            MessageCenter.RemoveMessage(EMessage.Activity_OnRandomStateChange, panel.UpdateActivity1State);
            MessageCenter.RemoveMessage(EMessage.Level_Refresh, panel.SetAllLock);
            MessageCenter.RemoveMessage(EMessage.Welfare_GetNoviceInfo, panel.CheckNoviceBtn);
            MessageCenter.RemoveMessage(EMessage.EscortInfo_Get ,OpenEscortPanel);
            MessageCenter.RemoveMessage(EMessage.Miracle_SetInfo, OnSetMiracle);
            MessageCenter.RemoveMessage(EMessage.RedPoint_FirstTopup_Check, panel.FristTopupCheck);
        };
    }

    private void OnSetMiracle()
    {
        // Reads isOpen from UIMiracleDataMgr at the moment Miracle_SetInfo is posted, so the
        // button follows the latest stored miracle info.
        panel.SetMircaleOpenState(PureSingleton<UIMiracleDataMgr>.instance.miracleInfo.isOpen);
    }

    /// <summary>
    /// The escort button only sends GetConvoyInfo; the Escort panel is opened here once
    /// EscortInfo_Get is posted.
    /// </summary>
    private void OpenEscortPanel()
    {
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Escort);
    }

    /// <summary>
    /// Matches the int signature of Achievement_IsFinished and ignores the task id.
    /// </summary>
    private void OnCheckGuide(int taskID)
    {
        OnCheckGuide();
    }

    private void OnCheckGuide()
    {
        // The guide starts only while IsInMainCity is true, which UIMainCityUtil clears on
        // Leave_Main_City and sets on Back_Main_City.
        if (PureSingleton<UIMainCityUtil>.instance.IsInMainCity)
            PureSingleton<UIGuideDataMgr>.instance.BackMainCityStartGuide();
    }

    private void OnFriend()
    {
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Friend);
    }
}
