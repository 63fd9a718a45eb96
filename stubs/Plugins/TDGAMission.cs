// Stand-in for TalkingData's TDGAMission: mission begin/complete events, recorded in TalkingDataLog.
public static class TDGAMission
{
    public static void OnBegin(string missionId)
    {
        TalkingDataLog.Record("TDGAMission.OnBegin(" + missionId + ")");
    }

    public static void OnCompleted(string missionId)
    {
        TalkingDataLog.Record("TDGAMission.OnCompleted(" + missionId + ")");
    }
}
