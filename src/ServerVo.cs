/// <summary>
/// One game server of the GetServerList reply: its name, address and load.
/// </summary>
public class ServerVo
{
    public string name;
    public string ip;
    public int port;
    /// <summary>0 = 维护中, otherwise open</summary>
    public int state;
    public int connections;
    public int maxconnections;
    /// <summary>not 0 = test server, left out of the list</summary>
    public int test;
}
