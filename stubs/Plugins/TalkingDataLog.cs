// Stand-in for the TalkingData game analytics SDK: every call is recorded here (and printed) instead
// of being sent to the analytics service.
using System.Collections.Generic;
using UnityEngine;

public static class TalkingDataLog
{
    // The calls made so far, one line each, e.g. "TDGAMission.OnBegin(注册帐号)".
    public static List<string> Calls = new List<string>();

    internal static void Record(string call)
    {
        Calls.Add(call);
        Debug.Log("[TalkingData] " + call);
    }
}
