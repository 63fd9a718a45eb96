/// <summary>
/// 卡牌职业（CardVo.career）。数值与 EUICareerType 一致，UICardDataMgr 直接强转。
/// </summary>
public enum ECardCareer
{
    Sword = 1,  //剑士
    Arch = 2,   //弓手
    Shield = 3, //守护
    Cane = 4,   //法师
    Assist = 5, //辅助
    Pet = 6,    //宠物
}
