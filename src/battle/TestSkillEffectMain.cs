/*
 * Drives a looping skill test scene. Awake registers the static instance, adds an AudioSource,
 * initialises settings and loads the config tables in a coroutine. When loading finishes, camera
 * components are added and actors are built from the scene objects Attack, Defense and, when
 * flagged, Fetters1 and Fetters2. One frame later the map is shifted by z and playback begins.
 * Each round rolls the defender's evasion, starts one TestSkillPlay per active unit and counts the
 * finish callbacks. When the count reaches zero, the round starts again.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace battle
{
    public class TestSkillEffectMain : MonoBehaviour
    {
        [HideInInspector]
        public TestSkillActor AttackActor;
        [HideInInspector]
        public TestSkillActor DefenseActor;
        [HideInInspector]
        public TestSkillActor Fetters1Actor;
        [HideInInspector]
        public TestSkillActor Fetters2Actor;
        [HideInInspector]
        public TestSkillConfigMain AttackConfig;
        [HideInInspector]
        public TestSkillConfig Fetters1Config;
        [HideInInspector]
        public TestSkillConfig Fetters2Config;

        /// <summary>
        /// 测试天空，场景
        /// </summary>
        public float z;

        /// <summary>
        /// Set in Awake, so the last instance to wake is the one TestSkillPlay uses for sounds.
        /// </summary>
        public static TestSkillEffectMain instance;
        protected AudioSource audioSource;

        void Awake()
        {
            instance = this;
            audioSource = gameObject.AddComponent<AudioSource>();

            SettingData.InitSystemSet();
            StartCoroutine(DownloadFiles());
        }

        private void Update()
        {
            // The timer list is copied before iterating, so timers added or removed inside
            // AdvanceTime do not make List.ForEach throw for a changed collection.
            new List<IAnimatable>(TimerManager.timerList).ForEach((animatable) =>
            {
                animatable.AdvanceTime();
            });
        }

        IEnumerator DownloadFiles()
        {
            // LoadFinish runs only after ConfigMgr.Init completes. The SetCfg calls in CreateActor
            // read the skill-effect table, so they must come after loading.
            yield return StartCoroutine(ConfigMgr.Init());
            LoadFinish();
        }

        void LoadFinish()
        {
            GameObject.Find("CameraParent").AddComponent<HWrapCameraPos>();
            GameObject.Find("Main Camera").AddComponent<HTouchCamera>();
            CreateActor();
        }

        private void CreateActor()
        {
            var skillAttack = GameObject.Find("Attack").GetComponent<TestSkillConfigMain>();
            // SetCfg fills the inspector fields from the skill-effect table. If the ID is not
            // found, the fields keep their inspector values. The defender is only a base config
            // and gets no SetCfg.
            skillAttack.SetCfg();
            AttackActor = Create(skillAttack);
            this.AttackConfig = skillAttack;

            var skillDefense = GameObject.Find("Defense").GetComponent<TestSkillConfigBase>();
            DefenseActor = Create(skillDefense);

            // Fetters units exist only when the attacker's flags are set; otherwise their actor
            // and config fields stay null, and a flag switched on later is skipped in the loop.
            if (skillAttack.含羁绊1)
            {
                var skillFetters1 = GameObject.Find("Fetters1").GetComponent<TestSkillConfig>();
                skillFetters1.SetCfg();
                Fetters1Actor = Create(skillFetters1);
                Fetters1Config = skillFetters1;
            }
            if (skillAttack.含羁绊2)
            {
                var skillFetters2 = GameObject.Find("Fetters2").GetComponent<TestSkillConfig>();
                skillFetters2.SetCfg();
                Fetters2Actor = Create(skillFetters2);
                this.Fetters2Config = skillFetters2;
            }

            // Deferred one frame. The z offset is added once here, before the first round, and not
            // again when rounds repeat.
            TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, new Handler(() =>
            {
                HBattleMapUtil.GetBattleMapTf.position += Vector3.forward * z;
                StartPlay();
            }), false);
        }

        TestSkillActor Create(TestSkillConfigBase config)
        {
            // The direction enum is cast to int for the card's d field, and the alias is left
            // empty.
            var cardVo = TestSkillCardVo.CreateBattleCardVo(config.配置ID, config.x, config.y, (int)(config.d), string.Empty);
            return HBattleActorUtil.CreateTestSkillActor(cardVo);
        }


        public void PlaySound(string name)
        {
            // An empty or null name does nothing. A name whose clip is not found logs a warning
            // instead of playing.
            if (!string.IsNullOrEmpty(name))
            {
                AudioClip clip = HBattleResCache.LoadSound(name);
                if (clip != null)
                {
                    audioSource.PlayOneShot(clip);
                }
                else
                {
                    Debug.LogWarning("PlaySound " + name + "Not Found");
                }
            }
        }

        /// <summary>
        /// Number of TestSkillPlay runs in the current round that have not yet called back.
        /// </summary>
        int callbackNum = 0;

        void StartPlay()
        {
            // A failed check returns without starting any play, so the loop stops and nothing
            // schedules another round.
            if (!CheckConfig())
            {
                return;
            }


            callbackNum = 1;
            // Random.Range with int bounds excludes the maximum, so the roll is 0 to 9999, and eva
            // is true when it exceeds 命中值. With the default 10000 the defender never evades. With
            // 7000, rolls 7001 to 9999 evade, about 30% of rounds. Every play in the round shares
            // this one result.
            DefenseActor.eva = UnityEngine.Random.Range(0, 10000) > AttackConfig.命中值;
            new TestSkillPlay().StartPlay(AttackActor, DefenseActor, CreateConfigEffect(AttackConfig), new Handler(PlayFinish));
            // A fetters play needs both the flag and an actor built in CreateActor, so a flag
            // switched on later is skipped.
            if (AttackConfig.含羁绊1 && Fetters1Actor != null)
            {
                callbackNum++;
                new TestSkillPlay().StartPlay(Fetters1Actor, DefenseActor, CreateConfigEffect(Fetters1Config), new Handler(PlayFinish), true);
            }
            if (AttackConfig.含羁绊2 && Fetters2Actor != null)
            {
                callbackNum++;
                new TestSkillPlay().StartPlay(Fetters2Actor, DefenseActor, CreateConfigEffect(Fetters2Config), new Handler(PlayFinish), true);
            }
        }

        void PlayFinish()
        {
            // When the last pending play finishes, the next round begins right away, which makes
            // the playback repeat without end.
            callbackNum--;
            if (callbackNum == 0)
            {
                StartPlay();
            }
        }

        bool CheckConfig()
        {
            // The && result conditions stop further checks once one fails, so fetters config
            // errors are not logged while the attacker's config is invalid.
            bool result = CheckConfig(AttackConfig);
            if (AttackConfig.含羁绊1 && Fetters1Config != null && result)
            {
                result = CheckConfig(Fetters1Config);
            }
            if (AttackConfig.含羁绊2 && Fetters2Config != null && result)
            {
                result = CheckConfig(Fetters2Config);
            }
            return result;
        }

        /// <summary>
        /// Copies the config's fields into a new SkillEffectCfg for each play, so each play reads
        /// the inspector values as they stand when the round starts.
        /// </summary>
        SkillEffectCfg CreateConfigEffect(TestSkillConfig config)
        {
            return new SkillEffectCfg
            {
                startSelfAnim = config.起手自身动作,
                startSelfFx = config.起手自身特效,
                startTargetAnim = config.起手目标动作,
                startTargetFx = config.起手目标特效,
                fly = config.是否飞行,
                flyFx = config.飞行特效,
                flyTriggerTime = config.飞行特效触发时间,
                flySpeed = config.飞行速度,
                flyExplosionFx = config.爆炸特效,
                hitAnim = config.命中受击动作,
                hitFx = config.受击特效,
                damageTriggerTime = config.伤害触发时间,
                evaTriggerTime = config.闪避触发时间,
                evaInterval = config.闪避持续时间,
                hitTriggerTime = config.受击触发时间,
                startSound = config.起手音效,
                hitSound = config.受击音效,
                hitInterval = config.受击持续时间,
                preSkillInterval = config.前置技能时间间隔,
                postSkillInterval = config.后置技能时间间隔,
                weapon1 = config.武器1,
                skeleton1 = config.绑定骨骼1,
                weapon2 = config.武器2,
                skeleton2 = config.绑定骨骼2,
            };

        }


        bool CheckConfig(TestSkillConfigBase config)
        {
            bool result = true;
            if (string.IsNullOrEmpty(config.配置ID))
            {
                OutLog.LogError("必要参数配置错误，检查" + config.gameObject.name + "的'配置ID'参数");
                result = false;
            }

            // x and y must each be 1 to 10 inclusive. For example, 0 or 11 fails. All three checks
            // run, so each bad field logs its own error.
            if (config.x <= 0 || config.x > 10)
            {
                OutLog.LogError("必要参数配置错误，检查" + config.gameObject.name + "的'x'参数");
                result = false;
            }

            if (config.y <= 0 || config.y > 10)
            {
                OutLog.LogError("必要参数配置错误，检查" + config.gameObject.name + "的'y'参数");
                result = false;
            }

            return result;
        }
    }
}
