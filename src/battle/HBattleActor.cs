using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗中一张卡牌的场景对象
    /// </summary>
    public class HBattleActor : MonoBehaviour
    {
        public HBattleActorInfo actorInfo;
    }
}
