/// <summary>
/// 技能表现：动作、特效、音效和各阶段时间（秒）
/// </summary>
public class SkillEffectCfg : ICfg
{
    public string id;
    public string startSelfAnim;
    public string startSelfFx;
    public string startTargetAnim;
    public string startTargetFx;
    /// <summary>
    /// 1 为飞行技能
    /// </summary>
    public int fly;
    public string flyFx;
    public double flyTriggerTime;
    public double flySpeed;
    public string flyExplosionFx;
    public int hitAnim;
    public string hitFx;
    public double damageTriggerTime;
    public double evaTriggerTime;
    public double evaInterval;
    public double hitTriggerTime;
    public double hitInterval;
    public string startSound;
    public string hitSound;
    public double preSkillInterval;
    public double postSkillInterval;
    public string weapon1;
    public string skeleton1;
    public string weapon2;
    public string skeleton2;

    public bool isFly
    {
        get
        {
            // Only exactly 1 counts, so 0, 2 or any other value reads as false.
            return fly == 1;
        }
    }

    public string GetKey()
    {
        // The key is the string id itself, so no number conversion is involved.
        return id;
    }

    /// <summary>
    /// Nothing is derived after loading; every field comes straight from the table.
    /// </summary>
    public void Init()
    {
    }
}
