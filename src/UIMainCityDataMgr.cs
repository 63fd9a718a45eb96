/// <summary>
/// Holds one static flag, isGameing, shared across the program and initially false.
/// </summary>
public class UIMainCityDataMgr{
    public static bool isGameing = false;
}
