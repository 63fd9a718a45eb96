/*
 * Builds bag-module requests and sends them over GameSocket. The sell, use and compound requests
 * show the waiting indicator first, and UIBagReception hides it when the response arrives. The
 * goods-list request does not show it.
 */
using System.Collections.Generic;
using Message;

public class UIBagRequest
{
    public static void RequestGoodsList()
    {
        GameSocket.SendMessage(ENetModule.Bag, (int)GoodsCmd.GET_GOOD_LSIT);
    }
    public static void SellItem(int id, int count)
    {
        UIWaiting.Show();
        GoodsNetVo.SellGoodsCVo reqVo = new GoodsNetVo.SellGoodsCVo();
        reqVo.sellGoods = new List<GoodsNetVo.SellGoodsCVo.SellGoods>() { new GoodsNetVo.SellGoodsCVo.SellGoods(id, count) };
        GameSocket.SendMessage(ENetModule.Bag, (int)GoodsCmd.SELL_GOOD, reqVo);
    }
    public static void SellItem(List<GoodsSVo> items)
    {
        UIWaiting.Show();
        GoodsNetVo.SellGoodsCVo reqVo = new GoodsNetVo.SellGoodsCVo();
        reqVo.sellGoods = new List<GoodsNetVo.SellGoodsCVo.SellGoods>();
        for (int i = 0, length = items.Count; i < length; i++)
        {
            // Each entry is sold in its full current quantity.
            reqVo.sellGoods.Add(new GoodsNetVo.SellGoodsCVo.SellGoods(items[i].baseId, items[i].goodsNum));
        }
        GameSocket.SendMessage(ENetModule.Bag, (int)GoodsCmd.SELL_GOOD, reqVo);
    }
    public static void UseItem(int id, int count)
    {
        UIWaiting.Show();
        GoodsNetVo.UseGoodsCVo reqVo = new GoodsNetVo.UseGoodsCVo();
        reqVo.itemId = id;
        reqVo.count = count;
        GameSocket.SendMessage(ENetModule.Bag, (int)GoodsCmd.USE_GOOD, reqVo);
    }
    public static void SynthesisItem(int target, int count = 1)
    {
        UIWaiting.Show();
        GoodsNetVo.CompoundGoodsCVo reqVo = new GoodsNetVo.CompoundGoodsCVo();
        // UIBagReception reads targetGoodsId back from this request to choose the dialog after a
        // successful compound.
        reqVo.targetGoodsId = target;
        reqVo.targetNum = count;
        GameSocket.SendMessage(ENetModule.Bag, (int)GoodsCmd.COMPOUND_GOOD, reqVo, true);
    }
}
