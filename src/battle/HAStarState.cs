/*
 * One pathfinding cell: its grid position and state, plus the g cost, h estimate and parent link
 * that HAStar overwrites on every search.
 */
namespace battle
{
    /// <summary>
    /// 寻路格子：状态和 A* 用的代价、父节点
    /// </summary>
    public class HAStarState
    {
        public int x;
        public int y;
        public EAStarState type;
        public int g;
        public int h;
        public HAStarState parent;

        public HAStarState(int x, int y, EAStarState type)
        {
            this.x = x;
            this.y = y;
            this.type = type;
        }
    }
}
