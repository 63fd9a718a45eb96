/*
 * Watches a GameObject's local position during a delay and reports when it stops moving.
 * StartDelay builds one check action, repeats it checkMovingMaxCount times and hands the array to
 * DelayTween.StartDelay along with the timeout callback. The copies share lastOutPosition and
 * isStop through the closure, and the first check where DetectMoving returns false marks the watch
 * stopped and fires whenStopMoving.
 */
using System;
using UnityEngine;

namespace GuideView
{
	public class MovingTarget : MultiTasks.DelayTween
	{
		public const GameDebug.LogLevel lvl = GameDebug.LogLevel.ERROR;
		public MovingTarget()
		{
		}
		public const float movingThreshHole=1;
		public const int checkMovingMaxCount = 3;
		private Vector3 lastOutPosition;
		public static bool DetectMoving(Vector3 nowPos, Vector3 lastPos, float deltaTime)
		{
			Vector3 offset = nowPos - lastPos;
			GameDebug.LogWithFormat(lvl, "nowPos={0}:sqr={5},lastPos={1}:sqr={4},delta={2}:sqr={3}", 
			                        nowPos, lastPos, offset, offset.sqrMagnitude, 
			                        lastPos.sqrMagnitude, nowPos.sqrMagnitude);
			// sqrMagnitude is compared with 1, and since 1 squared is 1, any step shorter than one
			// unit counts as not moving.
			if (offset.sqrMagnitude < movingThreshHole) {
				return false;
			}
			// Also requires the last position to be farther from the origin than the current one
			// by at least 1 in squared length. With lastPos (3,0,0) and nowPos (1,0,0), 9 - 1 = 8
			// counts as moving; the reverse gives -8 and does not.
			if(lastPos.sqrMagnitude - nowPos.sqrMagnitude < movingThreshHole) {
				return false;
			}
			return true;
		}
		public static System.Action StartDelay(GameObject target, float duration, System.Action whenStopMoving, System.Action whenTimeout)
		{
			Vector3 lastOutPosition = target.transform.localPosition;
			float delta = duration / checkMovingMaxCount;
			Action[] acts = new Action[checkMovingMaxCount];
			// Shared by all copies of movingCheck; once set, the remaining scheduled checks return
			// at once.
			bool isStop = false;
			Action movingCheck=()=> {
				if(isStop) {
					return;
				}
				Vector3 nowPos = target.transform.localPosition;
				if(DetectMoving(nowPos, lastOutPosition, delta)) {
					// The baseline moves only while moving, so each check compares against the
					// last position seen in motion.
					lastOutPosition = nowPos;
				}
				else {
					isStop = true;
					GameDebug.LogWithFormat(lvl, "MovingTarget {0} is stop", target.name);
					whenStopMoving.DoOnceNull();
				}
			};

			for(int i = 0 ; i < checkMovingMaxCount ; i++) {
				acts[i] = movingCheck;
			}
			
			return MultiTasks.DelayTween.StartDelay(target, duration, whenTimeout, acts);
		}
	}
}
