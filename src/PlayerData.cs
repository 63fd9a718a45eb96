/// <summary>
/// Stores the current player and login account in static properties. Each time a non-null player is
/// set, it reports the player's level and name to a TDGAAccount keyed by the SDK user id, and also
/// the current server's name, or the text "null" when no server is chosen.
/// </summary>
public class PlayerData : PureSingleton<PlayerData>
{
    public static PlayerVo playerVo { get; private set; }

    public static UILoginAccountSVo accountVo { get; private set; }

    public void SetPlayerBaseVo(PlayerVo vo)
    {
        playerVo = vo;
        if (playerVo != null)
        {
            TDGAAccount account = TDGAAccount.SetAccount(SDK.GetUserUniqueID());
            account.SetLevel(playerVo.level);
            account.SetAccountName(playerVo.name);
            ServerVo serverVo = PureSingleton<ServerListDataMgr>.instance.curServerVo;
            account.SetGameServer(serverVo == null ? "null" : serverVo.name);
        }
    }

    public void SetAccountVo(UILoginAccountSVo vo)
    {
        accountVo = vo;
    }
}
