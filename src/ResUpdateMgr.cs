/*
 * Compares the server's version file and bundle map with the local ones, then builds a list of
 * files to download. It asks the player to confirm large downloads, saves each file into a temp
 * folder, and extracts zip packages on a worker task. State is kept in static fields.
 * FileListFromServer fills the list, the total size and UpdateFileResult, then clears waitCheck.
 * ProcessResUpdate waits on waitCheck, the download ends by setting downloadFinish, and extraction
 * sets unzipDownloadFinish. ResInitMgr calls them in that order.
 */
using FP;
using GameFramework;
using LitJson;
using MultiTasks;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// One download entry: a name relative to both the server data path and the temp folder, plus a
/// byte size that is used only for progress and the size prompt.
/// </summary>
public class DownloadInfo
{
    public string fileName;
    public long size;
}

public class ResUpdateMgr
{
    /// <summary>
    /// Set true either when nothing needs updating or after the last file is handled; ResInitMgr
    /// polls it.
    /// </summary>
    public static bool downloadFinish = false;
    private static bool needDownload = false;
    public static UpdateVersions updateVersion;
    public static string updateUrl;
    /// <summary>
    /// True while the file list is being built; ProcessResUpdate loops until it is cleared.
    /// </summary>
    private static bool waitCheck = true;
    /// <summary>
    /// Holds the download loop after a failed file until the player presses the dialog button.
    /// </summary>
    private static bool waitContine = true;

    //文件大小大于3M不自动下载，让玩家自己手动下载
    private const float MB_SIZE_LIMIT = 3;

    /// <summary>
    /// Bytes of the files finished so far, used as the base of the progress ratio.
    /// </summary>
    private static long haveDownloaded = 0;
    public static List<DownloadInfo> NeedUpdateFileList = new List<DownloadInfo>();

    private static List<AssetBundleData> localFileInfos = new List<AssetBundleData>();
    public static List<AssetBundleData> serverFileInfos = new List<AssetBundleData>();

    /// <summary>
    /// Set when the server zipVer differs from the saved one, which adds the zip package to the
    /// download list.
    /// </summary>
    public static bool hasDownloadZip;

    public static bool unzipDownloadFinish;

    public class FileDownloadInfo
    {
        private string localPath;

        public FileDownloadInfo(string localPath)
        {
            this.localPath = localPath;
        }

        public string LocalPath
        {
            get { return localPath; }
        }
    }

    #region 下载配置文件列表

    /// <summary>
    /// 从服务器下载AssetBundle的ManifestData
    /// </summary>
    public static IEnumerator FileListFromServer()
    {
        bool isError = false;
        // Reset at the start, so a ProcessResUpdate that is already waiting keeps waiting for this
        // run.
        waitCheck = true;
        OutLog.Log("下载服务端的更新资源版本文件 : " + PathRule.UpdateDataPath + PathRule.UpdateVersionsName);
        using (WWW www = new WWW(PathRule.UpdateDataPath + PathRule.UpdateVersionsName))
        {
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                OutLog.Log("下载服务端的更新资源版本文件失败,错误:" + www.error);
                // On failure, the dialog button starts a fresh run of this coroutine, and the
                // current run ends straight away.
                UIDialog.ShowOneBtn(InitLanguageUtil.GetNetworkConnectionFailure(), InitLanguageUtil.GetYes(), () =>
                {
                    Engine.Instance.StopCoroutine(FileListFromServer());
                    Engine.Instance.StartCoroutine(FileListFromServer());
                });
                isError = true;
                while (isError)
                {
                    yield break;
                }
            }
            else
            {
                var updateVersionStr = System.Text.Encoding.UTF8.GetString(www.bytes);
                updateVersion = Util.ToObject<UpdateVersions>(updateVersionStr);
                OutLog.Log("下载服务端的更新资源版本文件----版本号：" + updateVersionStr);
            }
            www.Dispose();
        }

        // Equal JSON for the server version and the saved version means nothing changed. No files
        // are listed, and waitCheck is cleared so ProcessResUpdate marks the download as finished.
        if (Util.ToJson(updateVersion) == Util.ToJson(SettingData.setting.updateVersion))
        {
            UpdateFileResult = false;
            waitCheck = false;
            yield break;
        }

        if (updateVersion == null)
        {
            OutLog.LogError("下载服务器的更新资源版本文件失败.");
            yield break;
        }

        // Example: saved zipVer 2 and server zipVer 3 set hasDownloadZip; a change in resVer alone
        // leaves it false.
        if (updateVersion.zipVer != SettingData.setting.updateVersion.zipVer)
        {
            hasDownloadZip = true;
        }

        string updateAbMapPath = string.Empty;

        if (hasDownloadZip)
        {
            updateAbMapPath = PathRule.UpdateDataPath + PathRule.UpdateZipABMap;
            OutLog.Log("下载服务端的ZIP更新比对文件 : " + updateAbMapPath);
            using (WWW www = new WWW(updateAbMapPath))
            {
                yield return www;
                if (!string.IsNullOrEmpty(www.error))
                {
                    OutLog.Log("下载服务端的ZIP更新比对文件失败,错误:" + www.error);
                    UIDialog.ShowOneBtn(InitLanguageUtil.GetNetworkConnectionFailure(), InitLanguageUtil.GetYes(), () =>
                    {
                        Engine.Instance.StopCoroutine(FileListFromServer());
                        Engine.Instance.StartCoroutine(FileListFromServer());
                    });
                    while (true)
                    {
                        yield break;
                    }
                }
                OutLog.Log("下载服务端的ZIP更新比对文件----完成");
                // The zip map is saved as the local bundle map and read back below. The bundles it
                // lists then match the server hashes and are not queued one by one.
                using (var fileStream = new FileStream(PathRule.ResPath + PathRule.UpdateABMap, FileMode.Create))
                {
                    fileStream.Write(www.bytes, 0, www.bytes.Length);
                    fileStream.Flush();
                    fileStream.Close();
                }
                www.Dispose();
            }
        }

        updateAbMapPath = PathRule.UpdateDataPath + PathRule.UpdateABMap;
        OutLog.Log("下载服务端的更新比对文件 : " + updateAbMapPath);
        using (WWW www = new WWW(updateAbMapPath))
        {
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                OutLog.Log("下载服务端的更新比对文件失败,错误:" + www.error);
                UIDialog.ShowOneBtn(InitLanguageUtil.GetNetworkConnectionFailure(), InitLanguageUtil.GetYes(), () =>
                {
                    Engine.Instance.StopCoroutine(FileListFromServer());
                    Engine.Instance.StartCoroutine(FileListFromServer());
                });
                while (true)
                {
                    yield break;
                }
            }
            OutLog.Log("下载服务端的更新比对文件----完成");
            var abMap = System.Text.Encoding.UTF8.GetString(www.bytes);
            serverFileInfos = Util.ToObject<List<AssetBundleData>>(abMap);
            www.Dispose();

        }
        OutLog.Log("加载本地文件CRC文件");
        try
        {
            // A missing or unreadable local map is logged and skipped, leaving localFileInfos as
            // it was; every server entry without a local match is then queued.
            var abMap = File.ReadAllText(PathRule.ResPath + PathRule.UpdateABMap);
            localFileInfos = Util.ToObject<List<AssetBundleData>>(abMap);
        }
        catch (Exception e)
        {
            OutLog.LogError(e.Message, e.StackTrace);
        }

        OutLog.Log("检查需要更新的文件");
        if (hasDownloadZip)
        {
            DownloadInfo zipInfo = new DownloadInfo();
            zipInfo.fileName = PathRule.buildTarget + ".zip";
            // The zip's real size is not known here, so a fixed 30 MB (31,457,280 bytes) is added
            // to the total.
            zipInfo.size = 1048576 * 30;
            NeedUpdateFileList.Add(zipInfo);
            NeedUpdateFileSize += zipInfo.size;
        }

        serverFileInfos.ForEach((updateData) =>
        {
            AssetBundleData localData = null;
            if (localFileInfos != null)
            {
                localData = localFileInfos.Find((localInfo) =>
                {
                    return localInfo.abName == updateData.abName;
                });
            }
            // Queued when the bundle is absent locally or its hash differs. Example: server A with
            // hash h2 against local A with h1 queues A, while matching hashes skip it.
            if ((localData == null || updateData.abHash != localData.abHash))
            {
                NeedUpdateFileList.Add(new DownloadInfo()
                {
                    fileName = updateData.abName,
                    size = updateData.size,
                });
                NeedUpdateFileSize += updateData.size;
            }
        });
        if (NeedUpdateFileList.Count > 0)
        {
            // Whenever something is queued, the manifest file is fetched last with a nominal 1 MB
            // size; that size is not added to NeedUpdateFileSize.
            NeedUpdateFileList.Add(new DownloadInfo()
            {
                fileName = PathRule.ManifestMap,
                size = 1024 * 1024 * 1,
            });
        }
        // UpdateFileResult must be set before waitCheck is cleared, because ProcessResUpdate reads
        // it as soon as it stops waiting.
        UpdateFileResult = NeedUpdateFileList.Count > 0;
        waitCheck = false;
    }

    //初始化需要更新的资源
    static bool UpdateFileResult = false;
    private static long NeedUpdateFileSize;

    public static IEnumerator ProcessResUpdate()
    {
        while (waitCheck)
        {
            yield return null;
        }
        if (UpdateFileResult)
        {
            // Example: 5,242,880 bytes is 5.0 MB, above the 3 MB limit, so the player is asked; a
            // 2 MB total downloads straight away.
            double mbSize = (GetFileSizeByMB(NeedUpdateFileSize));
            //当大于3M就要提示玩家了
            if (mbSize > MB_SIZE_LIMIT)
            {
                string message = InitLanguageUtil.GetConfirmDownloadTip(mbSize);
                // Yes starts the download as a separate coroutine, so this one ends without
                // setting downloadFinish while the caller keeps polling the flag. Exit quits the
                // app.
                UIDialog.ShowTwoBtn(message, InitLanguageUtil.GetYes(), InitLanguageUtil.GetExit(), () =>
                {
                    Engine.Instance.StartCoroutine(UpdateDataFromServer());
                }, Application.Quit, 0);
            }
            else
            {
                yield return UpdateDataFromServer();
            }
        }
        else
        {
            downloadFinish = true;
        }
    }

    public static IEnumerator UpdateDataFromServer()
    {
        OutLog.Log("开始下载服务器文件");
        for (int i = 0; i < NeedUpdateFileList.Count; i++)
        {
            var downloadInfo = NeedUpdateFileList[i];
            using (WWW www = new WWW(PathRule.UpdateDataPath + downloadInfo.fileName))
            {
                // Posts progress every frame while the request runs, where progress goes from 0 to
                // 1 for the current file.
                while (!www.isDone)
                {
                    UpProgress(www.progress, i);
                    yield return 1;
                }
                yield return www;

                byte[] bytes = null;

                if (!string.IsNullOrEmpty(www.error))
                {
                    OutLog.LogError("下载文件错误:" + www.error + ":" + PathRule.UpdateDataPath + downloadInfo.fileName);
                    waitContine = true;
                    // The button moves i back by one, so the for loop's increment lands on the
                    // same file and the continue below retries it.
                    UIDialog.ShowOneBtn(InitLanguageUtil.GetNetworkConnectionFailure(), InitLanguageUtil.GetYes(), () =>
                    {
                        waitContine = false;
                        i--;
                    });

                    while (waitContine) { yield return null; }
                    continue;
                }
                bytes = www.bytes;

                // Counted before the path check, so a rejected file still moves the progress
                // forward.
                haveDownloaded += downloadInfo.size;

                string path = PathRule.DownloadZipFilePath + downloadInfo.fileName;
                // Skips names that resolve outside the temp folder, such as ones built with '..',
                // so a listed name cannot write anywhere else.
                if (!IsInsideFolder(PathRule.DownloadZipFilePath, path))
                {
                    OutLog.LogError("下载文件路径无效:" + downloadInfo.fileName);
                    continue;
                }
                OutLog.Log("保存下载的文件 : " + path);
                FileOperate.CreateDirectory(path);

                using (FileStream fs = new FileStream(path, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Flush();
                    fs.Close();
                }

                if (Path.GetExtension(path) == ResRule.ZIP)
                {
                    // isUnzipFinish is saved as false before extraction starts, so if extraction
                    // never completes, ResInitMgr retries it on the next start.
                    SettingData.setting.isUnzipFinish = false;
                    SettingData.SaveUserSetting();
                    UnZipDownLoadFile(path);
                }
                www.Dispose();
            }
        }
        // Runs only after the loop, so the local map and the saved version change only once every
        // file has been attempted.
        SaveLocalFileHash();
        downloadFinish = true;
        OutLog.Log("下载完成");
    }

    public static void UnZipDownLoadFile(string path)
    {
        // Extraction runs off the UI thread. In the second callback, a result that is not nothing
        // carries the exception: the finish flag is still set so waiting loops end, but the zip is
        // kept and isUnzipFinish stays false.
        UIThreadEventMgr.RunNonUITask(() =>
        {
            unzipDownloadFinish = false;
            try
            {
                // The bundle count becomes the denominator of the ratio in SetCurrentSize.
                ZipFileCount = GameFramework.ZipHelper.GetAssetBundleZipCount(path);
                GameFramework.ZipHelper.UncompressAllAssetBundles(path, PathRule.ResPath, SetCurrentSize);
                OutLog.Log("解压ZIP文件 : " + path);
            }
            finally
            {

            }
        }, (Maybe<System.Exception> result) =>
        {
            if (!result.isNothing())
            {
                unzipDownloadFinish = true;
                return;
            }
            File.Delete(path);
            unzipDownloadFinish = true;
            SettingData.setting.isUnzipFinish = true;
            SettingData.SaveUserSetting();
        });
    }

    static long ZipFileCount;

    /// <summary>
    /// 将资源树和版本号写入本地。
    /// </summary>
    public static void SaveLocalFileHash()
    {
        // Writes the server map as the new local map, so the next comparison sees the current
        // hashes.
        var data = Util.ToBytes(serverFileInfos);
        using (var fileStream = new FileStream(PathRule.ResPath + PathRule.UpdateABMap, FileMode.Create))
        {
            fileStream.Write(data, 0, data.Length);
            fileStream.Flush();
            fileStream.Close();
        }
        // The version is compared as JSON text and saved only when it changed.
        if (Util.ToJson(updateVersion) != Util.ToJson(SettingData.setting.updateVersion))
        {
            SettingData.setting.updateVersion = updateVersion;
            SettingData.SaveUserSetting();
        }
    }

    private static bool IsInsideFolder(string baseDir, string path)
    {
        // Both paths are made absolute before comparing. The trailing separator on the base stops
        // a sibling such as download2 from matching download. Example: base /p/download/ with
        // a/../../x resolves to /p/x and fails.
        string fullBase = Path.GetFullPath(baseDir);
        if (fullBase[fullBase.Length - 1] != Path.DirectorySeparatorChar)
        {
            fullBase += Path.DirectorySeparatorChar;
        }
        string fullPath = Path.GetFullPath(path);
        // Ordinal comparison, so differences in letter case make the check fail.
        return fullPath.StartsWith(fullBase, StringComparison.Ordinal);
    }

    private static double GetFileSizeByMB(long size)
    {
        // 1048576 bytes make one MB, so 3,145,728 bytes give 3.0.
        return size / 1048576.0;
    }

    public static void SetCurrentSize(long unzippedCount)
    {
        // Extraction progress is shown only once downloading has finished; before that, the bar
        // shows download progress. Example: 25 of 100 bundles gives 0.25 and the text 25.00%.
        if (downloadFinish)
        {
            float ratio = unzippedCount / (float)ZipFileCount;
            UILoadingLogic.UpdateProgressBarValue(ratio, InitLanguageUtil.GetUnZipDownload(ratio * 100));
        }
    }

    private static void UpProgress(float value, int index)
    {
        float ratio = 1;
        try
        {
            // Finished bytes plus the part of the current file. Example: 10 MB done, a 4 MB file
            // at 0.5 and a 20 MB total give 12/20 = 0.6, capped at 1. An index out of range leaves
            // the ratio at 1 through the catch.
            long downloaded = haveDownloaded + (long)(NeedUpdateFileList[index].size * value);
            ratio = downloaded / (float)NeedUpdateFileSize;
            ratio = Mathf.Min(ratio, 1);
        }
        catch (Exception)
        {
        }
        MessageCenter.PostMessage(EMessage.Loading_Set_Value, ratio, InitLanguageUtil.GetDownload(ratio * 100));
    }

    #endregion
}
