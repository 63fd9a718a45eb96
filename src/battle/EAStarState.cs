/*
 * Cell states the pathfinder reads to decide which grid cells it may enter.
 */
namespace battle
{
    /// <summary>
    /// 寻路格子的状态：空、障碍、友方（可穿过不可停）、敌方（不可过）
    /// </summary>
    public enum EAStarState
    {
        EAStarState_Empty,
        EAStarState_Barrier,
        EAStarState_Friend,
        EAStarState_Enemy,
    }
}
