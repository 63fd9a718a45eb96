/*
 * Routes every team-selection read and write to a per-mode store chosen by battleType. JJC and
 * RANK_ARENA go to the JJC data, Training to the training camp data, and Escort and Loot to two
 * separate lists in the escort data. CopyActivity and TeamCopy use their own managers, and any
 * other type uses the player's battle group. battleType, levelId and fubenCfg are plain public
 * fields, and every member here branches on them at call time, so they must hold the intended mode
 * before a team list is read or changed.
 */
using battle;
using System;
using System.Collections.Generic;
using System.Linq;


public class UIPresetTeamMgr : PureSingleton<UIPresetTeamMgr>
    {
        /// <summary>
        /// Default team cap: GetMaxNum uses it for types it does not special-case, and
        /// AddBattleCard uses it as the hard limit for the player's battle group.
        /// </summary>
        public const int maxIntoNum = 5;

        public EBattleType battleType;
        public int levelId;
        public FubenCfg fubenCfg;

        /// <summary>
        /// Returns the id list held by the current mode's store; JJC and RANK_ARENA share one list.
        /// </summary>
        public List<long> cardIdList
        {
            get
            {
                if (battleType == EBattleType.JJC || battleType == EBattleType.RANK_ARENA)
                {
                    return PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.cardIdList;
                }
                else if (battleType == EBattleType.Training)
                {
                    return PureSingleton<UITrainingCampDataMgr>.instance.TempCardIdList;
                }
                else if (battleType == EBattleType.Escort)
                {
                    return PureSingleton<UIEscortDataMgr>.instance.TempCardIdList;
                }
                else if (battleType == EBattleType.Loot)
                {
                    return PureSingleton<UIEscortDataMgr>.instance.LootTempCardIdList;
                }
                else if(battleType == EBattleType.CopyActivity)
                {
                    return PureSingleton<UICopyActivityDataMgr>.instance.CardIdList;
                }
                else if (battleType == EBattleType.TeamCopy)
                {
                    return PureSingleton<UITeamCopyDataMgr>.instance.CardIdList;
                }
                // Every other battle type, including Main, Branch and MiningBoss, uses the
                // player's battle group.
                return PlayerData.playerVo.GetBattleGroup();
            }
        }


        /// <summary>
        /// Checks cardIdList directly, whereas ContainsBattleList asks each store; both read the
        /// player's battle group for unlisted types.
        /// </summary>
        public bool isInBattle(long cardID)
        {
            return cardIdList.Contains(cardID);
        }




        /// <summary>
        /// Card objects for the current mode, mapped to stores the same way as cardIdList; the
        /// bottom team view and the click handlers' size checks read this.
        /// </summary>
        public List<CardVo> cardList
        {
            get
            {
                if (battleType == EBattleType.JJC || battleType == EBattleType.RANK_ARENA)
                {
                    return PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.cardList;
                }
                else if (battleType == EBattleType.Training)
                {
                    return PureSingleton<UITrainingCampDataMgr>.instance.TempCardList;
                }
                else if (battleType == EBattleType.Escort)
                {
                    return PureSingleton<UIEscortDataMgr>.instance.TempCardList;
                }
                else if (battleType == EBattleType.Loot)
                {
                    return PureSingleton<UIEscortDataMgr>.instance.LootTempCardList;
                }
                else if (battleType == EBattleType.CopyActivity)
                {
                    return PureSingleton<UICopyActivityDataMgr>.instance.CardList;
                }
                else if (battleType == EBattleType.TeamCopy)
                {
                    return PureSingleton<UITeamCopyDataMgr>.instance.CardList;
                }

                // Unlisted types return playerVo.cardVoList, a different member from the
                // GetBattleGroup list that cardIdList returns.
                return PlayerData.playerVo.cardVoList;
            }
        }

        /// <summary>
        /// Only the player battle group branch enforces a size limit here; other modes pass the id
        /// straight to their store.
        /// </summary>
        public void AddBattleCard(long cardId)
        {
            if (battleType == EBattleType.JJC || battleType == EBattleType.RANK_ARENA)
            {
                PureSingleton<UIJJCDataMgr>.instance.AddBattleCard(cardId);
            }
            else if (battleType == EBattleType.Training)
            {
                PureSingleton<UITrainingCampDataMgr>.instance.AddBattleCard(cardId);
            }
            else if (battleType == EBattleType.Escort)
            {
                PureSingleton<UIEscortDataMgr>.instance.AddBattleCard(cardId);
            }
            else if (battleType == EBattleType.Loot)
            {
                PureSingleton<UIEscortDataMgr>.instance.AddLootCard(cardId);
            }
            else if (battleType == EBattleType.CopyActivity)
            {
                PureSingleton<UICopyActivityDataMgr>.instance.AddBattleCard(cardId);
            }
            else if (battleType == EBattleType.TeamCopy)
            {
                PureSingleton<UITeamCopyDataMgr>.instance.AddBattleCard(cardId);
            }
            else
            {
                // The cap is maxIntoNum, not GetMaxNum, so if a Main level's GetMaxNum were 3 this
                // still accepts up to 5 ids. UITeamButtomView.SetLock trims the group back to the
                // level's limit.
                if (PlayerData.playerVo.GetBattleGroup().Count < maxIntoNum)
                {
                    PlayerData.playerVo.GetBattleGroup().Add(cardId);
                }
            }
        }

        /// <summary>
        /// Removes an id from the current mode's store, with Loot using the escort data's separate
        /// loot list. For the player battle group, List.Remove drops only the first match and does
        /// nothing if the id is absent.
        /// </summary>
        public void RemoveBattleCard(long cardId)
        {
            if (battleType == EBattleType.JJC || battleType == EBattleType.RANK_ARENA)
            {
                PureSingleton<UIJJCDataMgr>.instance.RemoveBattleCard(cardId);
            }
            else if (battleType == EBattleType.Training)
            {
                PureSingleton<UITrainingCampDataMgr>.instance.RemoveBattleCard(cardId);
            }
            else if (battleType == EBattleType.Escort)
            {
                PureSingleton<UIEscortDataMgr>.instance.RemoveBattleCard(cardId);
            }
            else if (battleType == EBattleType.Loot)
            {
                PureSingleton<UIEscortDataMgr>.instance.RemoveLootCard(cardId);
            }
            else if (battleType == EBattleType.CopyActivity)
            {
                PureSingleton<UICopyActivityDataMgr>.instance.RemoveBattleCard(cardId);
            }
            else if (battleType == EBattleType.TeamCopy)
            {
                PureSingleton<UITeamCopyDataMgr>.instance.RemoveBattleCard(cardId);
            }
            else
            {
                PlayerData.playerVo.GetBattleGroup().Remove(cardId);
            }
        }

        /// <summary>
        /// Membership test delegated to each store, so Loot checks the loot list rather than the
        /// escort list.
        /// </summary>
        public bool ContainsBattleList(long cardId)
        {
            if (battleType == EBattleType.JJC || battleType == EBattleType.RANK_ARENA)
            {
                return PureSingleton<UIJJCDataMgr>.instance.ContainsBattleList(cardId);
            }
            else if (battleType == EBattleType.Training)
            {
                return PureSingleton<UITrainingCampDataMgr>.instance.ContainsBattleList(cardId);
            }
            else if (battleType == EBattleType.Escort)
            {
                return PureSingleton<UIEscortDataMgr>.instance.ContainsBattleList(cardId);
            }
            else if (battleType == EBattleType.Loot)
            {
                return PureSingleton<UIEscortDataMgr>.instance.ContainsLootList(cardId);
            }
            else if (battleType == EBattleType.CopyActivity)
            {
                return PureSingleton<UICopyActivityDataMgr>.instance.ContainsBattleList(cardId);
            }
            else if (battleType == EBattleType.TeamCopy)
            {
                return PureSingleton<UITeamCopyDataMgr>.instance.ContainsBattleList(cardId);
            }
            return PlayerData.playerVo.GetBattleGroup().Contains(cardId);
        }

        /// <summary>
        /// Returns how many cards the current mode allows: 5 by default, the copy data's per-level
        /// number for Main and Branch, and 2 for TeamCopy. The MiningBoss to CopyActivity cases
        /// assign 5, the same as the default, so a type missing from the switch, such as Escort,
        /// also gets 5.
        /// </summary>
        public int GetMaxNum()
        {
            int maxNum = maxIntoNum;
            switch (PureSingleton<UIPresetTeamMgr>.instance.battleType)
            {
                case EBattleType.Main:
                case EBattleType.Branch:
                    // Looks the number up by levelId and battle type, so levelId must already name
                    // the current Main or Branch level.
                    maxNum = PureSingleton<UICopyDataMgr>.instance.
                        GetMapIntoBattleNum(PureSingleton<UIPresetTeamMgr>.instance.levelId,
                        PureSingleton<UIPresetTeamMgr>.instance.battleType);
                break;
                case EBattleType.MiningBoss:
                case EBattleType.Miracle:
                case EBattleType.UnionBoss:
                case EBattleType.FriendPk:
                case EBattleType.CopyActivity:
                        maxNum = maxIntoNum;
                    break;
                case EBattleType.TeamCopy:
                    maxNum = 2;
                    break;
            }
            return maxNum;
        }
    }
