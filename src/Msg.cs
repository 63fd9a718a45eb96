/// <summary>
/// 收到的一条网络消息：模块号、命令号和 JSON 内容
/// </summary>
public class Msg
{
    public int module;
    public int cmd;
    public string json;
}
