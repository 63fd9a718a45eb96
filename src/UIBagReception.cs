/*
 * Dispatches bag-module server responses by command number into UIBagDataMgr updates, red-point
 * messages and dialogs. Outside the initial request phase, commands below 10000 first hide the
 * waiting indicator that UIBagRequest shows before sending. Add, count-change and delete responses
 * are applied without a result check. When IsCanSynItem returns true for the id, they then post a
 * bag red-point check. Compound, list, sell and use responses show an error tip and stop on a
 * non-success result. The list response replaces the whole bag and then continues the game init
 * sequence through GameInitRequest.Reception.
 */
using Message;

public class UIBagReception : NetBaseReception<UIBagReception>, INetReception
{
    /// <summary>
    /// 处理接收事件
    /// </summary>
    /// <param name="mCmd">命令号</param>
    /// <param name="json">服务器返回的数据</param>
    /// <param name="clientJson">客户端发送的数据</param>
    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        // The indicator is hidden before the switch, so it also goes away for failed results and
        // unhandled commands in that range.
        if (!GameInitRequest.isInitRequest && mCmd < 10000)
        {
            UIWaiting.Hide();
        }
        switch ((GoodsCmd)mCmd)
        {
            case GoodsCmd.ADD_GOOD:
                {
                    // The payload is a complete goods entry, which AddItem appends as given.
                    GoodsSVo good = json.ToObject<GoodsSVo>();
                    PureSingleton<UIBagDataMgr>.instance.AddItem(good);                
                    //增加道具时,检查是否有碎片可合成
                    if (BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.IsCanSynItem(good.baseId))
                    {
                        MessageCenter.PostMessage(EMessage.RedPoint_Bag_Check);
                    }
                    MessageCenter.PostMessage(EMessage.RedPoint_CardEvolution_Check);                    
                }                    
                break;
            case GoodsCmd.CHANGE_NUM:
                {
                    // goodsNum here is the new total, which ChangeNum compares with the stored
                    // count to decide whether to show a gain.
                    GoodsNetVo.GoodsChangeSVo respVo = json.ToObject<GoodsNetVo.GoodsChangeSVo>();
                    PureSingleton<UIBagDataMgr>.instance.ChangeNum(respVo.goodsId, respVo.goodsNum, respVo.wayType);                    
                    //碎片数量改变时，发消息检查是否有碎片可以合成
                    if (BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.IsCanSynItem(respVo.goodsId))
                    {
                        MessageCenter.PostMessage(EMessage.RedPoint_Bag_Check);
                    }
                    MessageCenter.PostMessage(EMessage.RedPoint_CardEvolution_Check);
                }                
                break;
            case GoodsCmd.COMPOUND_GOOD:                
                {
                    GoodsNetVo.CompoundGoodsSVo respVo = json.ToObject<GoodsNetVo.CompoundGoodsSVo>();
                    // On failure none of the compound messages or dialogs are posted.
                    if (respVo.result != ResultCode.CodeStatus.SUCCESS)
                    {
                        NetResultCode.TipResult(respVo.result);
                        return;
                    }
                    MessageCenter.PostMessage(EMessage.RedPoint_Bag_Check);
                    MessageCenter.PostMessage(EMessage.RedPoint_CardPiece_Check);
                    MessageCenter.PostMessage(EMessage.RedPoint_CardEvolution_Check);
                    MessageCenter.PostMessage(EMessage.Bag_OnCompound);
                    //如果是通用碎片，弹出碎片兑换弹框
                    var reqVo = clientJson.ToObject<GoodsNetVo.CompoundGoodsCVo>();
                    ItemCfg cfg = ItemCfgHelper.instance.GetCfg(reqVo.targetGoodsId);
                    // A recipe whose first required item is the universal piece opens the exchange
                    // dialog instead of the success dialog.
                    if (cfg != null && cfg.needItem != null && cfg.needItem.Count > 0 && cfg.needItem[0].item == UIBagConst.UniversalPieceID)
                    {
                        UIDialog.Show("ui_bag_exchangePiece");
                    }
                    else
                    {
                        UIDialog.Show("ui_bag_CompoundSuccess");
                    }
                }              
                break;
            case GoodsCmd.GET_GOOD_LSIT:
                {
                    GoodsNetVo.GoodsListSVo respVo = json.ToObject<GoodsNetVo.GoodsListSVo>();
                    if (respVo.result != ResultCode.CodeStatus.SUCCESS)
                    {
                        NetResultCode.TipResult(respVo.result);
                        return;
                    }                  
                    // Replaces the whole bag, sorting it and clearing the filtered list, before
                    // views are told to refresh.
                    PureSingleton<UIBagDataMgr>.instance.SetGoodsData(respVo.goods);
                    MessageCenter.PostMessage(EMessage.Bag_List_Refresh);
                    // Reached only on success, because a failed list response returns before
                    // continuing the init sequence.
                    GameInitRequest.Reception();
                }              
                break;
            case GoodsCmd.SELL_GOOD:
                {
                    GoodsNetVo.SellGoodsSVo respVo = json.ToObject<GoodsNetVo.SellGoodsSVo>();
                    if (respVo.result != ResultCode.CodeStatus.SUCCESS)
                    {
                        NetResultCode.TipResult(respVo.result);
                        return;
                    }
                    // This case changes no bag data itself; it only announces success.
                    MessageCenter.PostMessage(EMessage.Bag_Item_Sell_Success);
                }                
                break;
            case GoodsCmd.USE_GOOD:
                {
                    GoodsNetVo.UseGoodsSVo respVo = json.ToObject<GoodsNetVo.UseGoodsSVo>();
                    // A failure shows the error tip and returns, so the use-success message is posted
                    // only for a successful result.
                    if (respVo.result != ResultCode.CodeStatus.SUCCESS)
                    {
                        NetResultCode.TipResult(respVo.result);
                        return;
                    }
                    MessageCenter.PostMessage(EMessage.Bag_Item_Use_Success);
                }
                break;
            case GoodsCmd.DELETE_GOOD:
                {
                    GoodsNetVo.DeleteGoodsSVo respVo = json.ToObject<GoodsNetVo.DeleteGoodsSVo>();
                    // RemoveItem handles the money fields and the list refresh. The synthesis
                    // check follows because losing an ingredient can change which recipes are
                    // satisfiable.
                    PureSingleton<UIBagDataMgr>.instance.RemoveItem(respVo.deleteId);                    
                    if (BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.IsCanSynItem(respVo.deleteId))
                    {
                        MessageCenter.PostMessage(EMessage.RedPoint_Bag_Check);
                    }
                }             
                break;
            default:
                break;
        }
    }
}
