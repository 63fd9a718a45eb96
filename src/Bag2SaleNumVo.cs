/*
 * Pairs a SendType with one bag goods entry as a plain data holder.
 */
using UnityEngine;
using Message;

public class Bag2SaleNumVo
{
    public SendType type;
    public GoodsSVo goods;
}
