/*
 * Tests the resource hot-update by building a server data folder, serving it through
 * StandInServers and pointing Engine.Instance.masterAddress at it. The first test runs
 * ResInitMgr.ProcessUpate through the download dialog and checks where the bundles land and that
 * the version is saved. It then serves version 2 and checks which files the client asks for. The
 * second test serves a non-zip Android.zip and checks the unzip flag stays false. SettingData,
 * ResUpdateMgr and masterAddress are shared static state, so each test resets what it relies on
 * and restores masterAddress.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using StandIn.Server;
using Xunit;

namespace Game.Tests
{
    // The resource hot-update against a stand-in server that offers a newer version.
    public class UpdateTests
    {
        static string Entry(string name, byte[] data)
        {
            // Builds one file-map JSON object from the name, the uppercase hex MD5 of the bytes
            // and the byte length. The name is pasted in unescaped, so it must not contain quotes.
            return "{\"abName\":\"" + name + "\",\"abHash\":\"" + System.Convert.ToHexString(MD5.HashData(data)) + "\",\"size\":" + data.Length + "}";
        }

        /// <summary>A server data folder offering version (res, zip): cards.ab inside Android.zip, config.ab on its own.</summary>
        static string UpdateData(int res, int zip, string configText)
        {
            // The folder name joins the two numbers, so (1, 1) gives "update11". It sits beside
            // GameRun.DataDir.
            string android = Path.Combine(GameRun.DataDir, "..", "update" + res + zip, "Android");
            Directory.CreateDirectory(Path.Combine(android, "update"));
            byte[] cards = Encoding.UTF8.GetBytes("cards bundle"), config = Encoding.UTF8.GetBytes(configText);
            // cards.ab exists only inside the zip, and config.ab only as a loose file under
            // update/.
            using (ZipArchive archive = ZipFile.Open(Path.Combine(android, "Android.zip"), ZipArchiveMode.Create))
            using (Stream s = archive.CreateEntry("prefab/cards.ab").Open())
                s.Write(cards);
            File.WriteAllBytes(Path.Combine(android, "update/config.ab"), config);
            // The zip map lists only what the zip holds, while the full map lists both bundles.
            // This lets a client tell which bundles come from the zip.
            File.WriteAllText(Path.Combine(android, "UpdateZipABMap.ab"), "[" + Entry("prefab/cards.ab", cards) + "]");
            File.WriteAllText(Path.Combine(android, "UpdateABMap.ab"), "[" + Entry("prefab/cards.ab", cards) + "," + Entry("update/config.ab", config) + "]");
            File.WriteAllText(Path.Combine(android, "ManifestMap.ab"), "[{\"abName\":\"prefab/cards.ab\"},{\"abName\":\"update/config.ab\"}]");
            File.WriteAllText(Path.Combine(android, "UpdateVersions.xml"), "{\"resVer\":" + res + ",\"zipVer\":" + zip + "}");
            // Returns the parent of Android, the update folder, which the server serves as its
            // root.
            return Path.GetDirectoryName(android);
        }

        [Fact]
        public void Update_DownloadsAndUnzipsIntoSJ_RES_ThenOnlyChangedBundlesAreFetched()
        {
            GameRun.Boot();
            string master = Engine.Instance.masterAddress;
            using (var server = new StandInServers(UpdateData(1, 1, "config v1"), null))
            {
                server.Start();
                Engine.Instance.masterAddress = server.HttpAddress;
                // A new process: the update's state starts unset.
                ResUpdateMgr.downloadFinish = false;
                Engine.Instance.StartCoroutine(ResInitMgr.ProcessUpate());
                // The dialog has to be accepted before the download goes on.
                Assert.True(GameRun.RunUntil(() => GameRun.Find("Dialog/OkBtn") != null), "no Yes/Exit dialog for the 30 MB zip");
                GameRun.Click("Dialog/OkBtn");
                // Waits until the new version is saved and the temporary zip folder is removed.
                Assert.True(GameRun.RunUntil(() => SettingData.setting.updateVersion.resVer == 1 && !Directory.Exists(PathRule.DownloadZipFilePath)));
            }
            Assert.Equal("cards bundle", File.ReadAllText(PathRule.ResPath + "prefab/cards.ab"));
            Assert.Equal("config v1", File.ReadAllText(PathRule.ResPath + "update/config.ab"));
            Assert.True(SettingData.setting.isUnzipFinish);
            Assert.Contains("\"resVer\":1", File.ReadAllText(UnityEngine.Application.persistentDataPath + "/UserSetting.json"));

            // Version 2 changes config.ab only and keeps the zip: the diff of the file maps asks for config.ab and the manifest.
            using (var server = new StandInServers(UpdateData(2, 1, "config v2"), null))
            {
                server.Start();
                Engine.Instance.masterAddress = server.HttpAddress;
                // Clears the list and the zip flag left from the first run, so only the map diff
                // fills the list. zipVer stays 1 and the cards hash is unchanged, so only
                // config.ab differs.
                ResUpdateMgr.NeedUpdateFileList.Clear();
                ResUpdateMgr.hasDownloadZip = false;
                Engine.Instance.StartCoroutine(ResUpdateMgr.FileListFromServer());
                GameRun.Run(1);
            }
            Engine.Instance.masterAddress = master;
            // Expects the changed bundle first and the manifest last.
            Assert.Equal(new[] { "update/config.ab", PathRule.ManifestMap }, ResUpdateMgr.NeedUpdateFileList.Select(d => d.fileName));
        }

        [Fact]
        public void Update_ACorruptZipIsNotMarkedUnzipped()
        {
            GameRun.Boot();
            string master = Engine.Instance.masterAddress, data = UpdateData(3, 3, "config v3");
            // Replaces the zip with plain text while the maps still carry the real cards hash.
            File.WriteAllText(Path.Combine(data, "Android", "Android.zip"), "not a zip");
            using (var server = new StandInServers(data, null))
            {
                server.Start();
                Engine.Instance.masterAddress = server.HttpAddress;
                ResUpdateMgr.NeedUpdateFileList.Clear();
                ResUpdateMgr.downloadFinish = false;
                Engine.Instance.StartCoroutine(ResInitMgr.ProcessUpate());
                Assert.True(GameRun.RunUntil(() => GameRun.Find("Dialog/OkBtn") != null));
                GameRun.Click("Dialog/OkBtn");
                // resVer still advances to 3 although unzipping failed.
                Assert.True(GameRun.RunUntil(() => SettingData.setting.updateVersion.resVer == 3 && !Directory.Exists(PathRule.DownloadZipFilePath)));
            }
            Engine.Instance.masterAddress = master;
            // Empties the shared list so later tests start clean.
            ResUpdateMgr.NeedUpdateFileList.Clear();
            Assert.False(SettingData.setting.isUnzipFinish);
        }
    }
}
