/*
 * Bottom team strip for the preset team panels. It extends the JJC embattle bottom view with slot
 * locks and a per-mode start button. The constructor collects lock markers, and SetLock and UnLock
 * show them against UIPresetTeamMgr.GetMaxNum. OnBattleClick checks the team for the current
 * battleType before sending the matching start, save or change request, and JJC and RANK_ARENA
 * clicks go to the base handler.
 */
using System.Collections.Generic;
using System.Linq;
using battle;
using UIFramework;
using UnityEngine;


public class UITeamButtomView : UIJJCEmbattleButtomView
    {
        protected List<GameObject> LockItems = new List<GameObject>();
        protected GameObject LockParent;


        public UITeamButtomView(GameObject mGo, CardItemNture mItemNture)
            : base(mGo, mItemNture)
        {
            Transform lockParentTf = GameObjectUtil.FindChildTrans(mGo, "MyRanks/RanksPanel/LockParent");
            LockParent = lockParentTf.gameObject;
            // Finds the children named Lock0, Lock1 and so on, one per child of LockParent, so
            // LockItems[i] is the marker named Lock plus i.
            for (int i = 0, length = lockParentTf.childCount; i < length; i++)
            {
                LockItems.Add(GameObjectUtil.FindChildGO(lockParentTf, "Lock" + i));
            }
        }

        /// <summary>
        /// Most modes need between 1 and GetMaxNum cards before acting. A failed check shows the
        /// battle_into_num text with the limit, and the break leaves the switch. Types with no case
        /// here, such as FriendPk, do nothing.
        /// </summary>
        protected override void OnBattleClick(GameObject go)
        {
            int maxNum = PureSingleton<UIPresetTeamMgr>.instance.GetMaxNum();
            switch (PureSingleton<UIPresetTeamMgr>.instance.battleType)
            {
                case EBattleType.Main:
                case EBattleType.Branch:
                case EBattleType.MiningBoss:
                    {
                        // Main, Branch and MiningBoss count the player's battle group, the
                        // fallback store in UIPresetTeamMgr.
                        int ct = PlayerData.playerVo.GetBattleGroup().Count;
                        if (ct < 1 || ct > maxNum)
                        {
                            UIDialog.JustShowText(Language.text("battle_into_num", maxNum));
                            break;
                        }
                        if (PureSingleton<UIPresetTeamMgr>.instance.battleType == EBattleType.Main)
                        {
                            // Main compares the summed fighting of the manager's cardList with
                            // NeedForce. For example, 800 and 900 sum to 1700, and against a
                            // NeedForce of 2000 a dialog appears whose confirm calls
                            // CopyEnterFight; at or above the need the fight starts directly.
                            int fightPoint = PureSingleton<UIPresetTeamMgr>.instance.cardList.Sum(cardVo => cardVo.fighting);
                            CopyMainCfg mainCfg = PureSingleton<UICopyDataMgr>.instance.copyInfo.copyCfg;
                            if (fightPoint < mainCfg.NeedForce)
                            {
                                UIDialog.ShowTwoBtn(Language.text("UI_Copy_NeedForce_Tips", fightPoint, mainCfg.NeedForce)
                                    , CopyEnterFight
                                     , null);
                                break;
                            }
                        }
                        CopyEnterFight();
                    }
                    break;

                case EBattleType.JJC:
                case EBattleType.RANK_ARENA:
                    base.OnBattleClick(go);
                    break;
                case EBattleType.Training:
                    // Training sends its temporary id list with no count check.
                    UITrainingCampRequest.SetBattleCards(PureSingleton<UITrainingCampDataMgr>.instance.TempCardIdList);
                    break;
                case EBattleType.Miracle:
                    MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.PresetTeam);
                    MessageCenter.PostMessage(EMessage.Open_View, EPanelID.MiracleBattle);
                    break;
                case EBattleType.UnionBoss:
                    {
                        int ct = PlayerData.playerVo.GetBattleGroup().Count;
                        if (ct < 1 || ct > maxNum)
                        {
                            UIDialog.JustShowText(Language.text("battle_into_num", maxNum));
                            break;
                        }
                        UIGuildRequest.BattleBoss();
                        break;
                    }
                case EBattleType.Escort:
                    {
                        int ct = PureSingleton<UIEscortDataMgr>.instance.TempCardList.Count;
                        if (ct < 1 || ct > maxNum)
                        {
                            UIDialog.JustShowText(Language.text("battle_into_num", maxNum));
                            break;
                        }
                        EscortCfg curCfg = PureSingleton<UIEscortDataMgr>.instance.CurrentChoose;
                        // A free escort starts at once; otherwise a dialog shows the diamond cost
                        // and car name and runs StartEscort on confirm.
                        if (curCfg.needDiamond == 0)
                        {
                            StartEscort();
                        }
                        else
                        {
                            UIDialog.ShowTwoBtn(Language.text("ui_escort_startTips", curCfg.needDiamond, curCfg.CarName), StartEscort, null);
                        }
                       
                        break;
                    }
                case EBattleType.Loot:
                    {
                        int ct = PureSingleton<UIEscortDataMgr>.instance.LootTempCardList.Count;
                        if (ct < 1 || ct > maxNum)
                        {
                            UIDialog.JustShowText(Language.text("battle_into_num", maxNum));
                            break;
                        }
                        // Loot only saves the chosen cards and leaves the screen; no battle
                        // request is sent here.
                        PureSingleton<UIEscortDataMgr>.instance.SaveLootCard();
                        UIManager.Instance.BackNavigation();
                        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.PresetTeam);
                        break;
                    }
                case EBattleType.CopyActivity:
                        {
                            int ct = PureSingleton<UICopyActivityDataMgr>.instance.CardList.Count;
                            if (ct < 1 || ct > maxNum)
                            {
                                UIDialog.JustShowText(Language.text("battle_into_num", maxNum));
                                break;
                            }
                            UICopyActivityRequest.EnterBattle(PureSingleton<UIPresetTeamMgr>.instance.fubenCfg.id);
                            break;
                        }
                case EBattleType.TeamCopy:
                    {
                            int ct = PureSingleton<UITeamCopyDataMgr>.instance.CardList.Count;
                            // TeamCopy needs exactly GetMaxNum cards, which is 2 for this mode, so
                            // 1 card is rejected just as 3 would be.
                            if (ct != maxNum)
                            {
                                UIDialog.JustShowText(Language.text("ui_teamCopy_enterTips", maxNum));
                                break;
                            }
                            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.TCopyPreset);
                            UITeamCopyRequest.ChangeCard(PureSingleton<UITeamCopyDataMgr>.instance.CardIdList);
                            break;
                    }
            }
        }

        /// <summary>
        /// Serves both as the direct start and as the power dialog's confirm action. It records the
        /// battle type through TDGAUtil, then enters the scene with the player's battle group.
        /// </summary>
        private static void CopyEnterFight()
        {
            TDGAUtil.OnRecordTalkingData(PureSingleton<UIPresetTeamMgr>.instance.battleType);
            HBattleRequest.EnterBattleScene(PureSingleton<UIPresetTeamMgr>.instance.battleType, PlayerData.playerVo.GetBattleGroup());
        }

        public void SetLock()
        {
            int maxNum = PureSingleton<UIPresetTeamMgr>.instance.GetMaxNum();
            int ct = LockItems.Count;
            // With 5 markers and GetMaxNum 3, the parent is shown and markers 3 and 4 are active.
            // When the limit equals the marker count, the whole parent is hidden.
            LockParent.SetActive(maxNum != ct);
            for (int i = 0; i < ct; i++)
            {
                LockItems[i].SetActive(i >= maxNum);
            }

            // Trims the player's battle group even for modes with their own store; a group of 5
            // with limit 3 loses its last two ids through RemoveRange(3, 2).
            List<long> cardList = PlayerData.playerVo.GetBattleGroup();
            if (cardList.Count > maxNum)
                cardList.RemoveRange(maxNum, cardList.Count - maxNum);
        }

        public void UnLock()
        {
            // Hides every marker but leaves LockParent as SetLock last set it.
            LockItems.ForEach(a => a.SetActive(false));
        }

        /// <summary>
        /// Starts the escort for the currently chosen escort config, either directly from
        /// OnBattleClick or as the confirm action of its diamond dialog.
        /// </summary>
        public void StartEscort()
        {
            // Sends TempCardIdList, the same list the escort team checks used.
            UIEscortRequest.Convoy(PureSingleton<UIEscortDataMgr>.instance.CurrentChoose.id,
                PureSingleton<UIEscortDataMgr>.instance.TempCardIdList);
        }
    }
