/*
 * Formats friend UI text from localized templates and the friend config's limits, and holds two
 * button positions.
 */
using UnityEngine;
using System;

public class UIFriendUtil
{
    //好友按钮的位置
    public static readonly Vector3 FriendBtnLeft = new Vector3(88.1f, -20.2f);
    public static readonly Vector3 FriendBtnRight = new Vector3(257, -20.2f);

    /// <summary>
    /// These templates are read from Language once, when the class is first used. Later language
    /// changes do not reach them.
    /// </summary>
    static string OutLineLab=Language.text("ui_friend_outLineTime");

    static string LevelLab=Language.text("ui_friend_level");

    static string VIPLevelLab = Language.text("ui_friend_vipLevel");

    static string GuildLab=Language.text("ui_friend_guild");
    
    static string FriendNumLab=Language.text("ui_friend_totalFriend");

    static string GetPowerNumLab = Language.text("ui_friend_GetPowerNum");

    static string SendNumLab = Language.text("ui_friend_SendPowerNum");

    static FriendCfg thisFriendCfg;

    static FriendCfg ThisFriendCfg
    {
        get
        {
            if (thisFriendCfg == null)
            {
                // The first config entry is cached on first use and serves every limit below.
                thisFriendCfg = BaseCfgHelper<FriendCfgHelper, FriendCfg>.instance.GetAllCfg()[0];
            }
            return thisFriendCfg;
        }
    }

    public static string GetOutLineString(long beginLeaveLineTime)
    {
        // Appending four zeros multiplies the time difference by 10000, the number of TimeSpan
        // ticks in a millisecond, so the difference is read as milliseconds.
        TimeSpan ts = new TimeSpan(long.Parse(TimerManager.serviceTime - beginLeaveLineTime + "0000"));
        // Up to one minute, including negative gaps, reads as 1 minute. Under an hour shows whole
        // minutes, e.g. 150000 ms gives 2. From an hour up shows whole hours, e.g. 5400000 ms
        // gives 1.
        if(ts.TotalMinutes<=1)
        {
            return string.Format(OutLineLab,1+Language.text("ui_friend_outLineTime_Minutes"));
        }else if(ts.TotalMinutes<60)
        {
            return string.Format(OutLineLab,(int)ts.TotalMinutes + Language.text("ui_friend_outLineTime_Minutes"));
        }
        else
        {
            return string.Format(OutLineLab,(int)ts.TotalHours + Language.text("ui_friend_outLineTime_Hours"));
        }
    }

    public static string GetLevelString(int level)
    {
        return string.Format(LevelLab,level);
    }

    public static string GetVipLevelString(int level)
    {
        return string.Format(VIPLevelLab, level);
    }

    public static string GetGuildString(string guildName)
    {
        return string.Format(GuildLab,guildName);
    }

    public static string GetFriendNumString(int nowNum)
    {
        // Each count string pairs the current number with its configured cap, e.g. current friends
        // against friendListMaxSize.
        return string.Format(FriendNumLab, nowNum, ThisFriendCfg.friendListMaxSize);
    }

    public static string GetPowerNumString(int nowNum)
    {
        return string.Format(GetPowerNumLab, nowNum,ThisFriendCfg.acceptStrengthCount);
    }

    public static string GetSendNumString(int nowNum)
    {
        return string.Format(SendNumLab, nowNum, ThisFriendCfg.giveStrengthCount);
    }

    static string GetListMaxNumString(int nowNum, int maxNum)
    {
        return TextUtil.GetProgressText(nowNum, maxNum);
    }

    public static string GetAcceptString(int nowNum)
    {
        return GetListMaxNumString(nowNum, ThisFriendCfg.acceptFriendListMaxSize);
    }

    public static string GetSendMaxString(int nowNum)
    {
        return GetListMaxNumString(nowNum, ThisFriendCfg.sendFriendListMaxSize);
    }
}
