/*
 * Plays one server attack result as a chain of effects and then calls the caller's handler.
 * StartPlaySkill stores the push and handler, clears target markers and sets actorActive. For our
 * own merge or super skill it first shows a banner for a delay. PlayOneAttack starts all
 * first-stage hits at once and counts their callbacks. When the last one finishes, the optional
 * second attack, then the optional counterattack, lead to SkillPlayFinish. The fields carry this
 * state between callbacks, so an instance handles one attack at a time.
 */
namespace battle
{
    public class HSkillPlay
    {

        /// <summary>
        /// The stored push and finish handler are read by every later stage of the chain.
        /// </summary>
        private CardAttackPushSVo attackVo;
        private Handler SkillPlayHandler;
        /// <summary>
        /// Number of first-stage effects still running; PlaySecondAttack moves on only when it
        /// reaches zero.
        /// </summary>
        private int callbackNum;
        private bool isMergeTeam;



        /**
         * 播放一次技能
         */
        public void StartPlaySkill(CardAttackPushSVo mAttackVo, Handler mPlayFinish)
        {
            OutLog.SkillPlayLog("---[SkillPlay]---开始播放技能");
            MessageCenter.PostMessage(EMessage.Battle_Clear_TargetFlag);
            PureSingleton<HBattleQuadMgr>.instance.ClearAll();
            PureSingleton<HBattleDataMgr>.instance.actorActive = true;
            attackVo = mAttackVo;
            SkillPlayHandler = mPlayFinish;
            // Only our own group's Merge or Super skill shows a banner; enemy attacks and other
            // skill types go straight to PlayOneAttack.
            if (mAttackVo.attackGroupId == mapInfo.GetOurGroupId() && mAttackVo.attackSkillType == ESkillType.Merge)
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattleBigMerge, new UIFramework.PanelData(attackVo));
                HBattleMap.scaleTimeMgr.DoOnce(1500, delegate
                {
                    MessageCenter.PostMessage(EMessage.Destroy_View, UIFramework.EPanelID.BattleBigMerge);
                    PlayOneAttack();
                }, false);
            }
            else if (mAttackVo.attackGroupId == mapInfo.GetOurGroupId() && mAttackVo.attackSkillType == ESkillType.Super)
            {
                // Super also hides BattleFiexd, which SkillPlayFinish opens again for Super
                // skills.
                MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.BattleFiexd);
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattleBigSuper, new UIFramework.PanelData(attackVo));
                HBattleMap.scaleTimeMgr.DoOnce(1500, delegate
                {
                    MessageCenter.PostMessage(EMessage.Destroy_View, UIFramework.EPanelID.BattleBigSuper);
                    PlayOneAttack();
                }, false);

            }
            else
            {
                PlayOneAttack();
            }
        }

        void PlayOneAttack()
        {
            if (attackVo.attackSVolist != null && attackVo.attackSVolist.Count > 0)
            {
                OutLog.SkillPlayLog("---[SkillPlay]---播放一次攻击");
                // Set before any effect starts, so the count covers every entry. Each entry calls
                // PlaySecondAttack when done; entries after the first pass an extra true to
                // StartPlay.
                callbackNum = attackVo.attackSVolist.Count;
                for (int i = 0; i < attackVo.attackSVolist.Count; i++)
                {
                    SingleAttackSVo attackSVo = attackVo.attackSVolist[i];
                    if (i == 0)
                    {
                        new HSkillEffectPlay().StartPlay(attackSVo.attackDamgeVo, attackSVo.defenDamageVos, new Handler(PlaySecondAttack));
                    }
                    else
                    {
                        new HSkillEffectPlay().StartPlay(attackSVo.attackDamgeVo, attackSVo.defenDamageVos, new Handler(PlaySecondAttack), true);
                    }
                }
            }
            else
            {
                // A null or empty hit list goes straight to SkillPlayFinish, skipping both the
                // second attack and the counterattack.
                SkillPlayFinish();
            }

        }




        void PlaySecondAttack()
        {
            // Example: three hits set callbackNum to 3, and only the third callback continues the
            // chain.
            callbackNum--;
            if (callbackNum == 0)
            {
                if (attackVo.secondAttack != null)
                {
                    OutLog.SkillPlayLog("---[SkillPlay]---播放二次攻击");
                    // The second attack starts after a DoOnce delay of 500 on scaleTimeMgr; its
                    // effect continues to PlayCounterattack.
                    HBattleMap.scaleTimeMgr.DoOnce(500, delegate
                    {
                        new HSkillEffectPlay().StartPlay(attackVo.secondAttack, attackVo.secondDfDamageVos, new Handler(PlayCounterattack));
                    }, false);
                }
                else
                {
                    PlayCounterattack();
                }
            }

        }


        void PlayCounterattack()
        {
            if (attackVo.counterattack != null)
            {

                OutLog.SkillPlayLog("---[SkillPlay]---播放反击");
                new HSkillEffectPlay().StartPlay(attackVo.counterattack, attackVo.counterDfDamageVos, new Handler(SkillPlayFinish));
            }
            else
            {
                SkillPlayFinish();
            }
        }



        void SkillPlayFinish()
        {
            //播放技能结束后,放大招.释放合体技能
            if (attackVo == null || attackVo.attackSkillType == ESkillType.Super)
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattleFiexd);
                HBattleMap.timeMgr.DoOnce(2000, delegate
                {
                    MessageCenter.PostMessage(EMessage.Battle_Big_Camera, HTouchCamera.EBigCamera.None);
                }, false);
            }
            // actorActive is cleared before the handler runs, so the next step starts with actors
            // marked inactive.
            PureSingleton<HBattleDataMgr>.instance.actorActive = false;
            OutLog.SkillPlayLog("---[SkillPlay]---技能播放完成");
            if (SkillPlayHandler != null)
            {
                OutLog.SkillPlayLog("---[SkillPlay]---技能播放完成，执行回调");
                SkillPlayHandler();
            }
        }
        private HBattleMapInfo mapInfo
        {
            get
            {
                // Read from HBattleDataMgr on each access rather than cached.
                return PureSingleton<HBattleDataMgr>.instance.mapInfo;
            }
        }
    }






}
