/// <summary>
/// Declares small stateless contracts for advancing time, config keys and init, network message
/// handling, disposal, filling a target's field from JSON via reflection, and panel show, hide and
/// destroy.
/// </summary>
public interface IAnimatable
{
	void AdvanceTime();
}

public interface ICfg
{
	string GetKey();
	void Init();
}

public interface IClientCallback
{
	void ProcessNetMessage(Msg msg, string clientJson);
}

public interface IDispose
{
	void Dispose();
}

public interface IFieldFromJson
{
	System.Reflection.FieldInfo GetFiledInfo();
	void FromJson(object target, string json);
	void FromJson(object target, object json);
}

public interface ILogicBase
{
	void Show(UIFramework.EPanelID mPanelId, UIFramework.PanelData mData = null);
	void Hide();
	void Destroy();
}

/// <summary>
/// Unlike IClientCallback, this takes the command as a plain int beside both JSON strings.
/// </summary>
public interface INetReception
{
	void ProcessNetMessage(int mCmd, string json, string clientJson);
}
