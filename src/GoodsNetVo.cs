/*
 * Field-only payload classes for the bag module's messages, nested under one holder class. They
 * cover the goods list reply, pushes for a changed count and a deletion, and types for using,
 * selling and compounding goods. Three of these types hold nothing but an EResultCode.
 */
using System.Collections.Generic;

/// <summary>
/// 背包模块（ENetModule.Bag）的消息
/// </summary>
public class GoodsNetVo
{
    /// <summary>
    /// GET_GOOD_LSIT 回复
    /// </summary>
    public class GoodsListSVo
    {
        public EResultCode result;
        public List<GoodsSVo> goods;
    }

    /// <summary>
    /// CHANGE_NUM 推送：goodsNum 是新的总数，0 表示删除
    /// </summary>
    public class GoodsChangeSVo
    {
        public int goodsId;
        public int goodsNum;
        public GameType.GetWayType wayType;
    }

    /// <summary>
    /// DELETE_GOOD 推送
    /// </summary>
    public class DeleteGoodsSVo
    {
        public int deleteId;
    }

    public class UseGoodsCVo
    {
        public int itemId;
        public int count;
    }

    public class UseGoodsSVo
    {
        public EResultCode result;
    }

    public class SellGoodsCVo
    {
        public List<SellGoods> sellGoods;

        public class SellGoods
        {
            public int goodsId;
            public int goodsNum;

            /// <summary>
            /// A parameterless constructor kept alongside the (id, count) one, so the type can
            /// still be created without arguments.
            /// </summary>
            public SellGoods()
            {
            }

            public SellGoods(int id, int count)
            {
                goodsId = id;
                goodsNum = count;
            }
        }
    }

    public class SellGoodsSVo
    {
        public EResultCode result;
    }

    public class CompoundGoodsCVo
    {
        public int targetGoodsId;
        public int targetNum;
    }

    public class CompoundGoodsSVo
    {
        public EResultCode result;
    }
}
