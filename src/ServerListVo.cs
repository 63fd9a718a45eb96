using System.Collections.Generic;

/// <summary>
/// The GetServerList reply: the recommended and the other servers, and the client versions it accepts.
/// </summary>
public class ServerListVo
{
    public List<ServerVo> recommend;
    public List<ServerVo> common;
    public int minVersion;
    public int maxVersion;
}
