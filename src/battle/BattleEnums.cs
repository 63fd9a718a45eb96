/// <summary>
/// Enumerations for battles and scripted plot steps: plot item fields, actor actions, battle kinds,
/// winner, beneficial state, direction, harm kinds, merge roles, plot commands and conditions, quad
/// colours, skill kinds, targets and map node contents.
/// </summary>
public enum ePlotItem
{
    DelayTime,
    ModelId,
    ModelMark,
    BaseValueType,
    TargetModelMark,
    NarratageName,
    NarratageIcon,
    CameraFocus,
    SkillDamage,
    Value,
    PosXY,
    D,
}

namespace battle
{
    /// <summary>
    /// Codes 1 to 6 equal ESkillType's first six values; Move sits apart at 99.
    /// </summary>
    public enum EActorAction
    {
        None = 0,
        Attack = 1,
        Active = 2,
        Merge = 3,
        Super = 4,
        ActiveSpirit1 = 5,
        ActiveSpirit2 = 6,
        Move = 99,
    }

    /// <summary>
    /// Codes are not contiguous: 12 to 96 are unassigned, and None is -1, so a zero value matches
    /// no member.
    /// </summary>
    public enum EBattleType
    {
        None = -1,
        Main = 1,
        Branch = 2,
        JJC = 3,
        MiningBoss = 4,
        Training = 5,
        Miracle = 6,
        UnionBoss = 7,
        FriendPk = 8,
        CopyActivity = 9,
        TeamCopy = 10,
        RANK_ARENA = 11,
        Escort = 97,
        Loot = 98,
        PlotEditor = 99,
    }

    /// <summary>
    /// Node is 0, the default value of an unset field of this type.
    /// </summary>
    public enum EBattleWinner
    {
        Node,
        Our,
        Eneymy,
    }

    public enum EBeneficialState
    {
        None,
        Beneficial,
        Harmful,
    }

    public enum EDirection
    {
        Up,
        Right,
        Down,
        Left,
    }

    public enum EHarmType
    {
        Pamg,
        Mamg,
        Camg,
    }

    public enum EMergeActor
    {
        Sponsor,
        Merge,
    }

    public enum EPlotBaseValue
    {
        改变HP,
        改变MP,
        改变怒气,
    }

    /// <summary>
    /// Numbering starts at 1, so 0 matches no condition.
    /// </summary>
    public enum EPlotCondition
    {
        MapLoad = 1,
        SecondStart = 2,
        Win = 3,
    }

    /// <summary>
    /// Codes are explicit and gapped, and listed order differs from numeric order: 删除特效 is 15 yet
    /// listed before 12 to 14, so moving lines changes nothing while editing a number does.
    /// </summary>
    public enum EPlotType
    {
        创建机甲 = 0,
        删除机甲 = 1,
        显示机甲 = 3,
        机甲移动 = 4,
        改变方向 = 5,
        播放动作 = 10,
        播放特效 = 11,
        删除特效 = 15,
        播放声音 = 12,
        播放背景音乐 = 13,
        屏幕震动 = 14,
        相机聚焦 = 21,
        卡牌对话 = 22,
        黑屏文字 = 23,
        传送机甲 = 24,
        剧情旁白 = 25,
        使用技能 = 31,
        添加Buff = 32,
        移除Buff = 33,
        改变基础数值 = 34,
        完全恢复 = 41,
        触发引导 = 42,
        设置自动战斗 = 43,
        改变天气特效 = 51,
        恢复原天气特效 = 52,
    }

    public enum EQuadType
    {
        Red,
        Blue,
        Yellow,
        Green,
    }

    /// <summary>
    /// Adds 7 and 8 to EActorAction's codes 1 to 6 and has no zero member.
    /// </summary>
    public enum ESkillType
    {
        Attack = 1,
        Active = 2,
        Merge = 3,
        Super = 4,
        ActiveSpirit1 = 5,
        ActiveSpirit2 = 6,
        PassiveSpirit = 7,
        PassiveSpirit2 = 8,
    }

    public enum ETargetType
    {
        EnemySingle,
        EnemySeveral,
        OurSingle,
        OurSeveral,
        Self,
        OurAll,
        EnemyAll,
        OurAndEnemy,
        AllRandom,
    }

    /// <summary>
    /// Empty is 0, so a default-initialised node is empty.
    /// </summary>
    public enum NodeType
    {
        Empty,
        Barrier,
        Charactor,
        Friend,
        Enemy,
    }
}
