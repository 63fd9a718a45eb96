/*
 * Routes card module replies and pushes by command. Each reply is parsed from json; a result other
 * than success shows a tip and stops. On success it updates UICardDataMgr and posts the message
 * the open panel waits for. Pushes carry a card or card id with no result code and go straight to
 * the data manager. The waiting box opened by UICardRequest is closed here before any result
 * check, so failures close it too.
 */
using UIFramework;

/// <summary>
/// 卡牌模块的返回和推送：把卡牌数据交给 UICardDataMgr
/// </summary>
public class UICardReception : NetBaseReception<UICardReception>, INetReception
{
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // 登录初始化期间和推送（10000 以上）不关等待框
        if (!GameInitRequest.isInitRequest && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        // Unknown command values fall through to default and are ignored.
        switch ((ECardCmd)mCmd)
        {
            case ECardCmd.GET_CARD_LIST:
                {
                    UICardNetVo.CardListSVo respVo = json.ToObject<UICardNetVo.CardListSVo>();
                    if (respVo.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(respVo.result);
                        // Returning here skips GameInitRequest.Reception, so the init step is not
                        // reported as received on failure.
                        return;
                    }
                    PureSingleton<UICardDataMgr>.instance.SetCardData(respVo.cardList);
                    // Reported only after the card data is stored.
                    GameInitRequest.Reception();
                }
                break;
            case ECardCmd.SKILL_LEVEL_UP:
            case ECardCmd.SKILL_ADVANCED:
                {
                    UICardNetVo.CardChangeSVo respVo = json.ToObject<UICardNetVo.CardChangeSVo>();
                    if (respVo.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(respVo.result);
                        return;
                    }
                    // Skill changes use the default ChangeCard call, unlike advance and star-up,
                    // which pass false.
                    PureSingleton<UICardDataMgr>.instance.ChangeCard(respVo.card);
                }
                break;
            case ECardCmd.CARD_ADVANCE:
                {
                    UICardNetVo.CardChangeSVo respVo = json.ToObject<UICardNetVo.CardChangeSVo>();
                    if (respVo.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(respVo.result);
                        return;
                    }
                    // 界面在进阶特效播完后再发 Card_Change 刷新
                    PureSingleton<UICardDataMgr>.instance.ChangeCard(respVo.card, false);
                    // UICardLogic receives this and runs the evolve view's effect.
                    MessageCenter.PostMessage(EMessage.Card_Evolution);
                }
                break;
            case ECardCmd.CARD_UP_STAR:
                {
                    UICardNetVo.CardChangeSVo respVo = json.ToObject<UICardNetVo.CardChangeSVo>();
                    if (respVo.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(respVo.result);
                        return;
                    }
                    // Same as advance: the card is stored with false, and Card_UpStar lets the
                    // evolve view play its effect.
                    PureSingleton<UICardDataMgr>.instance.ChangeCard(respVo.card, false);
                    MessageCenter.PostMessage(EMessage.Card_UpStar);
                }
                break;
            case ECardCmd.CARD_SUPER_EVOLUTION:
                {
                    UICardNetVo.CardChangeSVo respVo = json.ToObject<UICardNetVo.CardChangeSVo>();
                    if (respVo.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(respVo.result);
                        return;
                    }
                    PureSingleton<UICardDataMgr>.instance.ChangeCard(respVo.card);
                    // UICardEvolutionLogic closes its panel on this message.
                    MessageCenter.PostMessage(EMessage.Card_SuperEvolution);
                }
                break;
            case ECardCmd.EQUIP_CRYSTAL:
            case ECardCmd.UNLOAD_CRYSTAL:
                {
                    UICardNetVo.CardChangeSVo respVo = json.ToObject<UICardNetVo.CardChangeSVo>();
                    if (respVo.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(respVo.result);
                        return;
                    }
                    PureSingleton<UICardDataMgr>.instance.ChangeCard(respVo.card);
                    // Both equip and unload close the crystal panel once the new card is stored.
                    MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Card_EquipRune);
                }
                break;
            case ECardCmd.BUY_SKILL_POINT:
                {
                    // 技能点和钻石的变化由背包推送（CHANGE_NUM）带回
                    UICardNetVo.ResultSVo respVo = json.ToObject<UICardNetVo.ResultSVo>();
                    if (respVo.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(respVo.result);
                        return;
                    }
                }
                break;
            case ECardCmd.CARD_DECOMPOSE:
                {
                    UICardNetVo.ResultSVo respVo = json.ToObject<UICardNetVo.ResultSVo>();
                    if (respVo.result != EResultCode.scucess)
                    {
                        NetResultCode.TipResult(respVo.result);
                        return;
                    }
                    // 碎片由背包推送带回；这里移除分解掉的卡牌
                    UICardNetVo.CardIdCVo reqVo = clientJson.ToObject<UICardNetVo.CardIdCVo>();
                    // The panel is hidden before the card is removed from the manager.
                    MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.CardDecompose);
                    PureSingleton<UICardDataMgr>.instance.RemoveCard(reqVo.cardId);
                }
                break;
            case ECardCmd.PUSH_ADD_CARD:
                // Pushes have no result field, so the payload is applied as it arrives.
                PureSingleton<UICardDataMgr>.instance.AddCard(json.ToObject<CardVo>());
                break;
            case ECardCmd.PUSH_REMOVE_CARD:
                // Removal is by id alone; only cardId is read from the push.
                PureSingleton<UICardDataMgr>.instance.RemoveCard(json.ToObject<UICardNetVo.RemoveCardSVo>().cardId);
                break;
            case ECardCmd.PUSH_CHANGE_CARD:
                PureSingleton<UICardDataMgr>.instance.ChangeCard(json.ToObject<CardVo>());
                break;
            default:
                break;
        }
    }
}
