#if UNITY_EDITOR
using UnityEditor;
#endif


namespace GameFramework
{
    public enum ResourcesType
    {
        Atlas           = 0,
        Fonts,
        Sounds,
        Cards,
        UIPrefab,
        MapPrefab,
        WeatherFx,
        FX,
        Icons,
        Textures,
        MapConfig,
        PlotConfig,
        Config,
    }

    public enum AssetBundleType
    {
        Single,
        Multi,
    }

    public enum DependenciesType
    {
        Update,
        StreamingAssets
    }
}
