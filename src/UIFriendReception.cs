/*
 * Handles each server reply and push for the friend module. Each case deserializes the JSON into
 * its reply type and stops with a result tip when the code is not OK. Otherwise it updates
 * UIFriendDataMgr or shows a dialog, and the data manager then posts the events the friend views
 * listen to. The two list replies also report to GameInitRequest while the initial data load is
 * running. Commands without a case are ignored.
 */
using System;
using LitJson;
using UnityEngine;

public class UIFriendReception : NetBaseReception<UIFriendReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The waiting indicator is hidden only outside the initial load and only for command codes
        // under 10000. Every other reply leaves it as it is.
        if (GameInitRequest.isGettingData == false && GameInitRequest.isInitRequest == false && mCmd < 10000)
        {
			UIWaiting.Hide();
        }
        EFriendCmd cmd = (EFriendCmd)mCmd;
        switch (cmd)
        {
            #region  发起
            case EFriendCmd.FRIEND_ADD:
                {
                    UIFriendNetVo.FriendAddSVo data = Util.ToObject<UIFriendNetVo.FriendAddSVo>(json);
                    // On failure the recommended player stays in the list.
                    if (data.error != EResultCode.OK)
                    {
                        NetResultCode.TipResult(data.error);
                        return;
                    }
                    UIDialog.Show("ui_friend_SendAddSuccess");
                    // Removing the player posts Friend_Add_SendSuccess, which hides that row in
                    // the friend panel.
                    PureSingleton<UIFriendDataMgr>.instance.RemoveRecommendPlayer(data.playerId);
                    break;
                }
            case EFriendCmd.WAIT_ACCEPT_LIST:
                {
                    UIFriendNetVo.AccListSVo data = Util.ToObject<UIFriendNetVo.AccListSVo>(json);
                    // Stored without a result check. SetAcceptList turns a null list into an empty
                    // one.
                    PureSingleton<UIFriendDataMgr>.instance.SetAcceptList(data.acceptFriendList);
                    if(GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                }
                break;
            case EFriendCmd.FRIEND_LIST:
                {
                    UIFriendNetVo.FriendListSVo data = Util.ToObject<UIFriendNetVo.FriendListSVo>(json);
                    // Stored without a result check. SetFriend sorts the list, replaces null with
                    // empty and posts Friend_Open_View only on reloads.
                    PureSingleton<UIFriendDataMgr>.instance.SetFriend(data);
                    if(GameInitRequest.isGettingData)
                    {
                        GameInitRequest.ReceptionData();
                    }
                }
                break;
            case EFriendCmd.FRIEND_RECOMMEND:
                {
                    UIFriendNetVo.FriendRecommendSVo data = Util.ToObject<UIFriendNetVo.FriendRecommendSVo>(json);
                    // A null list becomes empty, so the recommendation getter will not request
                    // again.
                    PureSingleton<UIFriendDataMgr>.instance.SetRecommendPlayers(data.recommendPlayers);
                }
                break;

            #endregion

            #region 接收
            case EFriendCmd.REPLY_ASK:
            	{
            		UIFriendNetVo.ReplyAskSVo data = Util.ToObject<UIFriendNetVo.ReplyAskSVo>(json);
            		if (data.result != EResultCode.OK)
            		{
            			// For error_target_max_friend the request is also removed from the pending
            			// list. Every other failure only shows its tip.
            			if (data.result == EResultCode.error_target_max_friend)
            			{
            				NetResultCode.TipResult(data.result);
            				PureSingleton<UIFriendDataMgr>.instance.RemoveAccept(data.playerId);
            				return;
            			}
            			if (data.result == EResultCode.error_player_not_ask)
            			{
                            NetResultCode.TipResult(data.result);
            				return;
            			}
            			NetResultCode.TipResult(data.result);
            			return;
            		}
            		UIDialog.Show("ui_friend_doSomethingSuccess");
            		// Agree and refuse both end here, so the request leaves the pending list
            		// either way.
            		PureSingleton<UIFriendDataMgr>.instance.RemoveAccept(data.playerId);
            		break;
            	}
            #endregion
            #region 删除
            case EFriendCmd.FRIEND_REMOVE:
                {
                    UIFriendNetVo.FriendRemoveSVo data = Util.ToObject<UIFriendNetVo.FriendRemoveSVo>(json);
                    if (data.result != EResultCode.OK)
                    {
                        NetResultCode.TipResult(data.result);
                        return;
                    }
                    UIDialog.Show("ui_friend_DeleteFriendSuccess");
                    // Push_Removed below takes the same path, so a deletion from either side
                    // removes the friend and posts Friend_Remove.
                    PureSingleton<UIFriendDataMgr>.instance.RemoveFriend(data.playerId);
                }
                break;
            #endregion

            #region 赠送
            case EFriendCmd.FRIEND_GIVE_STRENGTH:
                {
                    UIFriendNetVo.FriendGiveStrengthSVo data = Util.ToObject<UIFriendNetVo.FriendGiveStrengthSVo>(json);
                    if (data.result != EResultCode.OK)
                    {
                        NetResultCode.TipResult(data.result);
                        return;
                    }
                    UIDialog.Show("ui_friend_GetPowerOne");
                    // giveNum is updated before the status call, so Friend_Give_Streng handlers
                    // already see the new count.
                    PureSingleton<UIFriendDataMgr>.instance.giveNum = data.giveNum;
                    PureSingleton<UIFriendDataMgr>.instance.SetGetStrengStatus(data.playerId);
                }
                break;
            #endregion

            #region 一键赠送
            case EFriendCmd.ONEKEY_GIVE:
                {
                    UIFriendNetVo.OneKeyGiveSVo data = Util.ToObject<UIFriendNetVo.OneKeyGiveSVo>(json);
                    if (data.result != EResultCode.OK)
                    {
                        NetResultCode.TipResult(data.result);
                        return;
                    }
                    // giveSuccessIds must be present. An empty list picks the zero message;
                    // otherwise the count fills the template, e.g. 3 ids give the
                    // ui_friend_GetPowerMore text with 3.
                    if(data.giveSuccessIds.Count==0)
                    {
                        UIDialog.Show(Language.text("ui_friend_GetPowerZero"));
                    }else
                    {
                        UIDialog.Show(Language.text("ui_friend_GetPowerMore",data.giveSuccessIds.Count));
                    }
                    PureSingleton<UIFriendDataMgr>.instance.giveNum = data.giveNum;
                    // Each successful id is marked and posts its own Friend_Give_Streng event.
                    PureSingleton<UIFriendDataMgr>.instance.SetGetStrengStatus(data.giveSuccessIds);
                }
                break;
            #endregion

            #region 搜索玩家
            case EFriendCmd.FRIEND_SEARCH_PLAYER:
                {
                    UIFriendNetVo.FriendSearchPlayerSVo data = Util.ToObject<UIFriendNetVo.FriendSearchPlayerSVo>(json);
                    if (data.result != EResultCode.OK)
                    {
                        NetResultCode.TipResult(data.result);
                        return;
                    }
                    // The found player travels by event to UIFriendLogic, which shows it as the
                    // only row.
                    MessageCenter.PostMessage(EMessage.Friend_SearchPlayer,data.player);
                }
                break;
            #endregion

            #region 切磋相关
            case EFriendCmd.FRIEND_PK:
                {
                    CommonResult data = Util.ToObject<CommonResult>(json);
                    if (data.result != EResultCode.OK)
                    {
                        NetResultCode.TipResult(data.result);
                        return;
                    }
                    UIDialog.Show("ui_friend_pkSendSuccess");
                }
                break;
            // A successful answer to a challenge shows nothing further.
            case EFriendCmd.HANDLE_PK:
                {
                    CommonResult data = Util.ToObject<CommonResult>(json);
                    if (data.result != EResultCode.OK)
                    {
                        NetResultCode.TipResult(data.result);
                        return;
                    }
                }
                break;
            #endregion

            #region 监听推送相关
            case EFriendCmd.PUSH_ADD_ASK:
                {
                    UIFriendNetVo.PushAddAskSVo data = Util.ToObject<UIFriendNetVo.PushAddAskSVo>(json);
                    // Requires the pending list to be loaded, since AddAccept appends to it
                    // directly.
                    PureSingleton<UIFriendDataMgr>.instance.AddAccept(data.askPlayerVo);
                }
                break;
            case EFriendCmd.Push_Removed:
                {
                    UIFriendNetVo.PushRemovedSVo data = Util.ToObject<UIFriendNetVo.PushRemovedSVo>(json);
                    PureSingleton<UIFriendDataMgr>.instance.RemoveFriend(data.removePlayer.playerId);
                }
                break;
            case EFriendCmd.PUSH_REPLY_RESULT:
                {
                    UIFriendNetVo.PushReplySVo data = Util.ToObject<UIFriendNetVo.PushReplySVo>(json);
                    // An isAgree of 1 picks the agree text; any other value reads as rejected.
                    UIDialog.Show(Language.text("ui_friend_AddFriendResult",data.rePlayerInfoVo.name
                        ,data.isAgree == 1 ? Language.text("ui_friend_Agree") : Language.text("ui_friend_Reject")));
                }
                break;
            case EFriendCmd.PUSH_ADD_FRIEND:
                {
                    UIFriendNetVo.PushAddFriendSVo data = Util.ToObject<UIFriendNetVo.PushAddFriendSVo>(json);
                    // The new friend is put at the front, and the current friend view is rebuilt.
                    PureSingleton<UIFriendDataMgr>.instance.AddFriend(data.friendInfo);
                }
                break;
            case EFriendCmd.PUSH_RECIEVE_PK:
                {
                	UIFriendNetVo.PushPkSVo pushPK = Util.ToObject<UIFriendNetVo.PushPkSVo>(json);
					// A challenge that arrives during battle is dropped with no reply sent.
					if(!PureSingleton<battle.HBattleDataMgr>.instance.IsBattleScene)
					{
						// The lambdas capture pushPK, so either button answers the requester by
						// id, accepting or declining.
						UIDialog.ShowTwoBtn(Language.text("ui_friend_pkHandle",pushPK.requestPlayer.name),
							                 ()=>{ UIFriendRequest.HandlePK(pushPK.requestPlayer.playerId,true);}, 
                                      		 ()=>{ UIFriendRequest.HandlePK(pushPK.requestPlayer.playerId,false);},15);
					}
                }
                break;
            #endregion
        }
    }
}
