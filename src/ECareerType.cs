/// <summary>
/// 卡牌职业（配置里的 career）。数值与 EUICareerType、ECardCareer 一致。
/// </summary>
public enum ECareerType
{
    Sword = 1,  //剑士
    Arch = 2,   //弓手
    Shield = 3, //守护
    Cane = 4,   //法师
    Assist = 5, //辅助
    Pet = 6,    //宠物
}
