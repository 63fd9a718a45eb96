/// <summary>
/// 引擎常量：设计分辨率与全局事件。
/// </summary>
public static class EngineRule
{
    /// <summary>
    /// Design size of 1280×720, a 16:9 ratio.
    /// </summary>
    public const int GameWidth = 1280;
    public const int GameHeight = 720;

    public enum GameMainEvent
    {
        OnDestroy,
    }
}
