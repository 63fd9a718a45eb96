/*
 * Holds a bare result code that several server replies build on, and a player's profile fields,
 * from id and level to online state and a card list.
 */
using System.Collections.Generic;

public class CommonResult
{
    public EResultCode result;
}

public class OtherInfoVo
{
    public long playerId;
    public string name;
    public string icon;
    public string title;
    public int vipLevel;
    public int level;

    public bool isOnline;
    public long leaveGameTime;

    public string unionName;

    public List<CardVo> oftenCardList;
}
