/*
 * Holds the battle's two timers as static state that every battle class shares. The getters create
 * each timer on first read, and Clear unregisters both and nulls them, so the next read starts new
 * ones.
 */
namespace battle
{
    /// <summary>
    /// 战斗用的计时器：scaleTimeMgr 随 Time.time（受时间缩放），timeMgr 随真实时间。每场战斗一套，退出时移除
    /// </summary>
    public static class HBattleMap
    {
        private static TimerScaleManager _scaleTimeMgr;
        private static TimerManager _timeMgr;

        public static TimerScaleManager scaleTimeMgr
        {
            get { return _scaleTimeMgr ?? (_scaleTimeMgr = new TimerScaleManager()); }
        }

        public static TimerManager timeMgr
        {
            get { return _timeMgr ?? (_timeMgr = new TimerManager()); }
        }

        public static void Clear()
        {
            TimerManager.RemoveTimer(_scaleTimeMgr);
            TimerManager.RemoveTimer(_timeMgr);
            _scaleTimeMgr = null;
            _timeMgr = null;
        }
    }
}
