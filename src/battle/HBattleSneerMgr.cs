namespace battle
{
    /// <summary>
    /// 嘲讽的表现（声音、动作）；嘲讽内容由界面经 Battle_Push_Taunt 显示
    /// </summary>
    public class HBattleSneerMgr : PureSingleton<HBattleSneerMgr>
    {
        public void PushSneer()
        {
        }
    }
}
