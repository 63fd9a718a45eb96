/// <summary>
/// 卡牌模块的请求
/// </summary>
public class UICardRequest
{
    /// <summary>
    /// Sends no body; its reply is handled as an init step in UICardReception.
    /// </summary>
    public static void RequestCardList()
    {
        // 登录时的初始化请求，不显示等待
        GameSocket.SendMessage(ENetModule.Card, (int)ECardCmd.GET_CARD_LIST);
    }

    /// <summary>
    /// Every request below shows the waiting box first; UICardReception hides it when the reply
    /// arrives, except during init.
    /// </summary>
    public static void SkillLevelUp(long cardId, int skillType)
    {
        UIWaiting.Show();
        UICardNetVo.CardSkillCVo reqVo = new UICardNetVo.CardSkillCVo();
        reqVo.cardId = cardId;
        reqVo.skillType = skillType;
        GameSocket.SendMessage(ENetModule.Card, (int)ECardCmd.SKILL_LEVEL_UP, reqVo);
    }

    /// <summary>
    /// Same body as SkillLevelUp; only the command differs.
    /// </summary>
    public static void SkillAdvanced(long cardId, int skillType)
    {
        UIWaiting.Show();
        UICardNetVo.CardSkillCVo reqVo = new UICardNetVo.CardSkillCVo();
        reqVo.cardId = cardId;
        reqVo.skillType = skillType;
        GameSocket.SendMessage(ENetModule.Card, (int)ECardCmd.SKILL_ADVANCED, reqVo);
    }

    /// <summary>
    /// No body; the reply carries only a result code.
    /// </summary>
    public static void BuySkillPoint()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.Card, (int)ECardCmd.BUY_SKILL_POINT);
    }

    /// <summary>
    /// The caller checks gold and materials first; the reply stores the card without an immediate
    /// refresh and posts Card_Evolution.
    /// </summary>
    public static void CardAdvance(long cardId)
    {
        UIWaiting.Show();
        UICardNetVo.CardIdCVo reqVo = new UICardNetVo.CardIdCVo();
        reqVo.cardId = cardId;
        GameSocket.SendMessage(ENetModule.Card, (int)ECardCmd.CARD_ADVANCE, reqVo);
    }

    /// <summary>
    /// The reply leads to Card_UpStar rather than an immediate refresh.
    /// </summary>
    public static void CardUpStar(long cardId)
    {
        UIWaiting.Show();
        UICardNetVo.CardIdCVo reqVo = new UICardNetVo.CardIdCVo();
        reqVo.cardId = cardId;
        GameSocket.SendMessage(ENetModule.Card, (int)ECardCmd.CARD_UP_STAR, reqVo);
    }

    /// <summary>
    /// Called from UICardEvolutionLogic after its gold and item checks pass.
    /// </summary>
    public static void SuperEvolution(long cardId, int evolutionId)
    {
        UIWaiting.Show();
        UICardNetVo.SuperEvolutionCVo reqVo = new UICardNetVo.SuperEvolutionCVo();
        reqVo.cardId = cardId;
        reqVo.evolutionId = evolutionId;
        GameSocket.SendMessage(ENetModule.Card, (int)ECardCmd.CARD_SUPER_EVOLUTION, reqVo);
    }

    /// <summary>
    /// The card is removed locally once a successful reply arrives.
    /// </summary>
    public static void Decompose(long cardId)
    {
        UIWaiting.Show();
        UICardNetVo.CardIdCVo reqVo = new UICardNetVo.CardIdCVo();
        reqVo.cardId = cardId;
        // 返回里要用到卡牌 id，所以保存请求数据
        GameSocket.SendMessage(ENetModule.Card, (int)ECardCmd.CARD_DECOMPOSE, reqVo, true);
    }

    /// <summary>
    /// UICardEquipRuneLogic passes area as runeType plus one.
    /// </summary>
    public static void EquipCrystal(long cardId, int area, int grid, int itemId)
    {
        UIWaiting.Show();
        UICardNetVo.CrystalCVo reqVo = new UICardNetVo.CrystalCVo();
        reqVo.cardId = cardId;
        reqVo.area = area;
        reqVo.grid = grid;
        reqVo.itemId = itemId;
        GameSocket.SendMessage(ENetModule.Card, (int)ECardCmd.EQUIP_CRYSTAL, reqVo);
    }

    /// <summary>
    /// itemId is left unset in the unload body.
    /// </summary>
    public static void UnloadCrystal(long cardId, int area, int grid)
    {
        UIWaiting.Show();
        UICardNetVo.CrystalCVo reqVo = new UICardNetVo.CrystalCVo();
        reqVo.cardId = cardId;
        reqVo.area = area;
        reqVo.grid = grid;
        GameSocket.SendMessage(ENetModule.Card, (int)ECardCmd.UNLOAD_CRYSTAL, reqVo);
    }
}
