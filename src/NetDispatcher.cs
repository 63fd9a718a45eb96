/*
 * Routes each incoming message to the reception registered for its module. The int module is cast
 * to ENetModule and looked up in a static table of singleton receptions, which are given the
 * command, the JSON and any saved request JSON. Messages for modules not in the table are logged
 * as errors and dropped.
 */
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
        { ENetModule.Account, UIAccountReception.instance },
        { ENetModule.Role, UIRoleReception.instance },
        { ENetModule.Equipment, UIEquipReception.instance },
        { ENetModule.JJC, UIJJCReception.instance },
        { ENetModule.CONVOY, UIEscortReception.instance },
        { ENetModule.OPERACTIVITIES, UIOperateReception.instance },
        { ENetModule.UNION, UIGuildReception.instance },
        { ENetModule.MIRACLE, UIMiracleReception.instance },
        { ENetModule.EMAIL, UIEmailReception.instance },
        { ENetModule.QIANDAO, UISignReception.instance },
        { ENetModule.TASK, UITaskReception.instance },
        { ENetModule.ACTIVITY, UIActivityReception.instance },
        { ENetModule.WELFARE, UIWelfareReception.instance },
        { ENetModule.Chat, UIChatReception.instance },
        { ENetModule.Card, UICardReception.instance },
        { ENetModule.Bag, UIBagReception.instance },
        { ENetModule.SHOP, UIShopReception.instance },
        { ENetModule.FRIEND, UIFriendReception.instance },
        { ENetModule.MINING, UIMiningReception.instance },
        { ENetModule.Copy, UICopyReception.instance },
        { ENetModule.ACTIVITY_FUBEN, UICopyActivityReception.instance },
        { ENetModule.RANK_ARENA, UIJJCRankReception.instance },
        { ENetModule.Battle, HBattleReception.instance },
    };

    public void ProcessNetMessage(Msg msg, string clientJson)
    {
        INetReception reception;
        // The cast accepts any int, so an unknown module number just misses the lookup instead of
        // throwing.
        if (!receptions.TryGetValue((ENetModule)msg.module, out reception))
        {
            OutLog.LogError("NetDispatcher: no reception for module " + msg.module + ", cmd " + msg.cmd);
            return;
        }
        // Each reception handles cmd itself; clientJson is null when no request was saved for this
        // module and command.
        reception.ProcessNetMessage(msg.cmd, msg.json, clientJson);
    }
}
