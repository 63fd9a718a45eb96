// Stand-in for TalkingData's TDGAAccount: the analytics account of the player; the values set on it
// are kept and every call is recorded in TalkingDataLog.
public class TDGAAccount
{
    // The account set last.
    public static TDGAAccount current;

    public string accountId;
    public string accountName;
    public int level;
    public string gameServer;

    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataLog.Record("TDGAAccount.SetAccount(" + accountId + ")");
        TDGAAccount account = new TDGAAccount();
        account.accountId = accountId;
        current = account;
        return account;
    }

    public void SetAccountName(string accountName)
    {
        this.accountName = accountName;
        TalkingDataLog.Record("TDGAAccount.SetAccountName(" + accountName + ")");
    }

    public void SetLevel(int level)
    {
        this.level = level;
        TalkingDataLog.Record("TDGAAccount.SetLevel(" + level + ")");
    }

    public void SetGameServer(string gameServer)
    {
        this.gameServer = gameServer;
        TalkingDataLog.Record("TDGAAccount.SetGameServer(" + gameServer + ")");
    }
}
