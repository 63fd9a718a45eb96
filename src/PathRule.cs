/*
 * Builds the local folders, server URLs and file names used by the hot-update flow. Local paths
 * hang off Unity's persistent data path. Server paths start from a download host picked by the
 * engine's address type, or from the engine's master address, and then append the Android build
 * target folder.
 */
using System.IO;
using UnityEngine;


public class PathRule
{

    public static string ResPath //资源目录。
    {
        get
        {
            // Example: a persistent path of /data/app/files gives /data/app/files/SJ_RES/.
            return AppPersistentDataPath + "SJ_RES/";
        }
    }

    public static string DownloadZipFilePath //下载文件目录。
    {
        get
        {
            return AppPersistentDataPath + "download/";
        }
    }

    /// <summary>
    /// 热更数据URL
    /// </summary>
    public static string DataUrl
    {
        get
        {
            // TestServer uses the engine's master address, and any unlisted type falls back to the
            // default host.
            switch (Engine.Instance.AddressType)
            {
                case NetAddressType.Intranet:
                    return "https://download-main.example";
                case NetAddressType.iOS_internet:
                case NetAddressType.Android_internet:
                    return "https://download-mobile.example";
                case NetAddressType.Taptap:
                    return "https://download-overseas.example";
                case NetAddressType.TestServer:
                    return Engine.Instance.masterAddress;
                default:
                    return "https://download-main.example";
            }
        }
    }

    public static string TmpStreamingAssetPath
    {
        get
        {
            return string.Empty;
        }
    }

    public static string StreamingAssetPath()
    {
        // Appends a separator on the first call and stores the result, so later calls return the
        // same string unchanged.
        if (_StreamingAssetPath[_StreamingAssetPath.Length - 1] != Path.DirectorySeparatorChar)
        {
            _StreamingAssetPath += Path.DirectorySeparatorChar;
        }
        return _StreamingAssetPath;
    }

    public static string AppDataPath
    {
        get
        {
            // Android package asset URL: the jar scheme points inside the app package at its
            // assets folder.
            return "jar:file://" + Application.dataPath + "!/assets/";
        }
    }

    /// <summary>
    /// 服务器资源URL路径
    /// </summary>
    public static string ServerRootPath
    {
        get
        {
            // Engine.Instance may still be null early in startup, in which case a fixed fallback
            // address is used.
            return (Engine.Instance != null ? Engine.Instance.masterAddress : "http://192.168.99.202:8080") + "/";
        }
    }

    /// <summary>
    /// 服务器资源ab目录
    /// </summary>
    public static string ServerDataPath
    {
        get
        {
            return ServerRootPath + "/" + buildTargetPath;
        }
    }

    public static string UpdateDataPath
    {
        get
        {
            return DataUrl + "/" + buildTargetPath;
        }
    }

    /// <summary>
    /// 服务器预先放在资源包里的路径
    /// </summary>
    public static string UpdateVersionsName = "UpdateVersions.xml";
    /// <summary>
    /// 服务器URL
    /// </summary>
    public static string UpdateDataURL = "DataUrl.xml";
    /// <summary>
    /// 服务器预先放在资源包里的ab名字
    /// </summary>
    public static string UpdateABMap = "UpdateABMap.ab";

    public static string UpdateZipABMap = "UpdateZipABMap.ab";
    /// <summary>
    /// 从服务器上下载的Manifest名字
    /// </summary>
    public static string ManifestMap = "ManifestMap.ab";

    /// <summary>
    /// Declared before _StreamingAssetPath because static initializers run in text order, and
    /// ResPath reads this field.
    /// </summary>
    public static readonly string AppPersistentDataPath = Application.persistentDataPath + "/";

    private static string _StreamingAssetPath = ResPath;

    /// <summary>
    /// Fixed to Android; every server path and temp path built here uses these two values.
    /// </summary>
    public static readonly string buildTargetPath = "Android/";

    public static readonly string buildTarget = "Android";
}
