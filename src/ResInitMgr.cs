/*
 * Runs the startup resource update as one coroutine. It fetches the server version and file lists,
 * downloads if needed, and waits for the downloads and any zip extraction. It then moves the
 * downloaded files into the resource folder and reloads the manifest records. checkFinish turns
 * true only after every step has run, and init should be called first so the resource folder
 * exists.
 */
using System.Collections;
using UnityEngine;
using System.IO;
using GameFramework;

public class ResInitMgr
{

    public static void init()
    {
        if (false == Directory.Exists(PathRule.ResPath))
            Directory.CreateDirectory(PathRule.ResPath);
    }

	static bool UnZipDownloadFinish;
    static bool isFinish;
    public static bool checkFinish()
    {
        return isFinish;
    }

    public static System.Collections.IEnumerator ProcessUpate()
    {
        //开始
        UpProgress(0.05f, InitLanguageUtil.GetInitGame());

        OutLog.Log("[ResUpdateMgr] - 下载服务端更新数据");
        yield return ResUpdateMgr.FileListFromServer();

        OutLog.Log("[ResUpdateMgr] - 检查是否可以下载并下载");
        yield return ResUpdateMgr.ProcessResUpdate();

        OutLog.Log("[ResUpdateMgr] - 等待下完完成");
        // Waits while downloads run, or while a zip is scheduled and its extraction is not done;
        // yield return 1 just waits one frame.
        while (!ResUpdateMgr.downloadFinish || (!ResUpdateMgr.unzipDownloadFinish && ResUpdateMgr.hasDownloadZip))
        {
            yield return 1;
        }

        OutLog.Log("[ResUpdateMgr] - 检查是否ZIP未解压");
        // Picks up an extraction that did not complete. The download step saves the flag as false
        // before unzipping, and only a successful unzip sets it back to true.
        if (!SettingData.setting.isUnzipFinish)
        {
            ResUpdateMgr.UnZipDownLoadFile(PathRule.DownloadZipFilePath + PathRule.buildTarget + ".zip");
            while (!ResUpdateMgr.unzipDownloadFinish)
            {
                yield return 1;
            }
        }

        OutLog.Log("[ResUpdateMgr] - 开始复制下载好的文件");
        // The copy must come before the delete below and before the manifest reload, which reads
        // the manifest from the resource folder.
        FilesUtil.copyFile(PathRule.DownloadZipFilePath, PathRule.ResPath, false);

        OutLog.Log("[ResUpdateMgr] - 删除临时下载文件里的文件");
        FilesUtil.deleteDirectory(PathRule.DownloadZipFilePath);

        OutLog.Log("[ResUpdateMgr] - 导入下载的文件数据");
        PureSingleton<GameFramework.AssetBundleManager>.instance.RecoverManifestDataFromLocal();

        OutLog.Log("[ResUpdateMgr] - 所有下载文件初始化完成");
        yield return null;
        isFinish = true;
    }

    private static void UpProgress(float value, string des)
    {
        MessageCenter.PostMessage(EMessage.Loading_Set_Value, value, des);
    }

    private static long ZipFileCount = 1L;
}
