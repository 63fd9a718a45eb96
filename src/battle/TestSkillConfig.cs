using UnityEngine;

namespace battle
{
    /// <summary>
    /// Inspector settings for one previewed skill. 命中值 defaults to 10000, which never lets the
    /// defender evade.
    /// </summary>
    public class TestSkillConfig : TestSkillConfigBase
    {
        /// <summary>
        /// 指定技能配置Id
        /// </summary>
        public string 技能效果配置ID;
        /// <summary>
        /// 起手自身动作
        /// </summary>
        public string 起手自身动作;
        /// <summary>
        /// 起手自身特效
        /// </summary>
        public string 起手自身特效;
        /// <summary>
        /// 起手目标动作
        /// </summary>
        public string 起手目标动作;
        /// <summary>
        /// 起手目标特效
        /// </summary>
        public string 起手目标特效;

        /// <summary>
        /// 是否飞行
        /// </summary>
        public int 是否飞行;

        /// <summary>
        /// 飞行特效
        /// </summary>
        public string 飞行特效;

        /// <summary>
        /// 飞行特效触发时间  普通时此属性是浮空特效触发时间，闪烁时是放大时间
        /// </summary>
        public double 飞行特效触发时间;

        /// <summary>
        /// 飞行速度
        /// </summary>
        public double 飞行速度;

        /// <summary>
        /// 爆炸特效
        /// </summary>
        public string 爆炸特效;

        /// <summary>
        /// 伤害触发时间
        /// </summary>
        public double 伤害触发时间;
        /// <summary>
        /// 命中值
        /// </summary>
        public int 命中值 = 10000;
        /// <summary>
        /// 闪避触发时间
        /// </summary>
        public double 闪避触发时间;
        /// <summary>
        /// 闪避持续时间
        /// </summary>
        public double 闪避持续时间;
        /// <summary>
        /// 受击触发时间
        /// </summary>
        public double 受击触发时间;
        /// <summary>
        /// 受击持续时间
        /// </summary>
        public double 受击持续时间;
        /// <summary>
        /// 受击特效
        /// </summary>
        public string 受击特效;
        /// <summary>
        /// 起手音效
        /// </summary>
        public string 起手音效;
        /// <summary>
        /// 命中受击动作
        /// </summary>
        public int 命中受击动作;
        /// <summary>
        /// 受击音效
        /// </summary>
        public string 受击音效;

        /// <summary>
        /// 前置技能时间间隔
        /// </summary>
        public double 前置技能时间间隔;

        /// <summary>
        /// 后置技能时间间隔
        /// </summary>
        public double 后置技能时间间隔;

        /// <summary>
        /// 配置武器类型
        /// </summary>
        public string 武器1;

        /// <summary>
        /// 配置同武器绑定骨骼名添加
        /// </summary>
        public string 绑定骨骼1;

        /// <summary>
        /// 配置武器类型
        /// </summary>
        public string 武器2;

        /// <summary>
        /// 配置同武器绑定骨骼名添加
        /// </summary>
        public string 绑定骨骼2;

        /// <summary>
        /// Loads the skill effect config named by 技能效果配置ID and writes it over the inspector fields.
        /// </summary>
        public void SetCfg()
        {
            var data = BaseCfgHelper<SkillEffectCfgHelper, SkillEffectCfg>.instance.GetCfg(this.技能效果配置ID);
            // If no config matches the ID, every field keeps the value entered in the inspector.
            if (data == null) return;
            // Every field is overwritten except 配置ID, x, y, d and 命中值, which always come from the
            // inspector.
            this.起手自身动作 = data.startSelfAnim;
            this.起手自身特效 = data.startSelfFx;
            this.起手目标动作 = data.startTargetAnim;
            this.起手目标特效 = data.startTargetFx;
            this.是否飞行 = data.fly;
            this.飞行特效 = data.flyFx;
            this.飞行特效触发时间 = data.flyTriggerTime;
            this.飞行速度 = data.flySpeed;
            this.爆炸特效 = data.flyExplosionFx;
            this.命中受击动作 = data.hitAnim;
            this.受击特效 = data.hitFx;
            this.伤害触发时间 = data.damageTriggerTime;
            this.闪避触发时间 = data.evaTriggerTime;
            this.闪避持续时间 = data.evaInterval;
            this.受击触发时间 = data.hitTriggerTime;
            this.受击持续时间 = data.hitInterval;
            this.起手音效 = data.startSound;
            this.受击音效 = data.hitSound;
            this.前置技能时间间隔 = data.preSkillInterval;
            this.后置技能时间间隔 = data.postSkillInterval;
            this.武器1 = data.weapon1;
            this.绑定骨骼1 = data.skeleton1;
            this.武器2 = data.weapon2;
            this.绑定骨骼2 = data.skeleton2;
        }
    }
}
