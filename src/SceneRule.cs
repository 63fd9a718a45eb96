/// <summary>
/// Scene rule.
/// 场景命名规则
/// </summary>

public class SceneRule
{	
	public const string Start = "Start";
	public const string Login = "Login";
	public const string Main = "Main";
	public const string Battle = "Battle";
}
