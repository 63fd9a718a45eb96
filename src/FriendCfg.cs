/// <summary>
/// 好友参数（只有一行）
/// </summary>
public class FriendCfg : ICfg
{
    /// <summary>
    /// The table holds one row, so readers fetch it by that row's id; the remaining fields are
    /// limits and counts.
    /// </summary>
    public int id;
    public int friendListMaxSize;
    public int acceptStrengthCount;
    public int giveStrengthCount;
    public int acceptFriendListMaxSize;
    public int sendFriendListMaxSize;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
