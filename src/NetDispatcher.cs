using System.Collections.Generic;

/// <summary>
/// 把收到的每条消息按模块交给该模块的接收者（INetReception）
/// </summary>
public class NetDispatcher : IClientCallback
{
    /// <summary>
    /// 模块 -> 接收者
    /// </summary>
    public static readonly Dictionary<ENetModule, INetReception> receptions = new Dictionary<ENetModule, INetReception>
    {
        // login
        // net
        // main
        // cards
        // bagshop
        // friend
        // mining
        // copy
        // jjc
        // battle
    };

    public void ProcessNetMessage(Msg msg, string clientJson)
    {
        INetReception reception;
        if (!receptions.TryGetValue((ENetModule)msg.module, out reception))
        {
            OutLog.LogError("NetDispatcher: no reception for module " + msg.module + ", cmd " + msg.cmd);
            return;
        }
        reception.ProcessNetMessage(msg.cmd, msg.json, clientJson);
    }
}
