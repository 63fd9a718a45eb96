/*
 * Pairs a skill id with its level and looks both up in config on every read: the skill by id, and
 * the upgrade gold by level.
 */
namespace battle
{
    /// <summary>
    /// 一个技能实例：技能 id 和等级
    /// </summary>
    public class HSkillInfo
    {
        public int id;
        public int level;

        public HSkillInfo(int id, int level)
        {
            this.id = id;
            this.level = level;
        }

        public SkillCfg cfgSkill
        {
            get { return BaseCfgHelper<SkillCfgHelper, SkillCfg>.instance.GetCfg(id); }
        }

        /// <summary>
        /// 升到下一级要的金币（SkillUpgradeCfg 按当前等级）
        /// </summary>
        public int UpSkillNeedMoney
        {
            get
            {
                var cfg = BaseCfgHelper<SkillUpgradeCfgHelper, SkillUpgradeCfg>.instance.GetCfg(level);
                // A level with no SkillUpgradeCfg row gives 0 instead of throwing.
                return cfg == null ? 0 : cfg.gold;
            }
        }
    }
}
