/*
 * Scene object for one battle card. Init attaches an HActorAnimator and places the object from its
 * HBattleActorInfo, and Walk moves it cell by cell on the scaled battle timer.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗中一张卡牌的场景对象：格子 (x,y) 在地图下的 (x-0.5, 0, y-0.5)，朝向 d*90 度
    /// </summary>
    public class HBattleActor : MonoBehaviour
    {
        /// <summary>
        /// 走一格的时间（毫秒）
        /// </summary>
        public const int STEP_TIME = 200;

        public HBattleActorInfo actorInfo;
        public HActorAnimator actorAnimator;

        public void Init(HBattleActorInfo info)
        {
            actorInfo = info;
            actorAnimator = gameObject.AddComponent<HActorAnimator>().Init(GetComponentInChildren<Animator>());
            SetCell(info.cell);
            transform.localRotation = Quaternion.Euler(0, info.vo.d * 90, 0);
        }

        public void SetCell(Vector2 cell)
        {
            // E.g. cell (3,5) is placed at local (2.5, 0, 4.5).
            transform.localPosition = new Vector3(cell.x - 0.5f, 0, cell.y - 0.5f);
        }

        /// <summary>
        /// 沿路径一格一格走（第一个点是起点），走完回调
        /// </summary>
        public void Walk(List<Point2> path, Handler done)
        {
            int i = 0;
            Handler step = null;
            step = () =>
            {
                // A destroyed object stops the walk but still calls done, so the walking counter
                // in HActorActionMgr is released.
                if (!this)
                {
                    done();
                    return;
                }
                SetCell(path[i].ToVector2());
                // The first point is set at once and each later point after STEP_TIME, so a
                // three-point path takes 400 ms.
                if (++i < path.Count)
                {
                    HBattleMap.scaleTimeMgr.DoOnce(STEP_TIME, step, false);
                }
                else
                {
                    actorAnimator.PlayAnimation("idle");
                    done();
                }
            };
            actorAnimator.PlayAnimation("run");
            step();
        }
    }
}
