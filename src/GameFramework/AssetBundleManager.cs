/*
 * Collects bundle records and manifest records in memory, writes them as JSON into a given folder,
 * and reads manifest records back from the resource folder or the persistent temp folder. Callers
 * add records through the Add methods and then call a Save method. Every bundle-map save also
 * rewrites the versions file in the same folder: resVer always goes up by one, and zipVer also
 * goes up for the zip map. Manifest records are keyed by abName. A lookup by path falls back from
 * a /prefab/ path to the matching /update/ path.
 */
using LitJson;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameFramework
{
    public class AssetBundleManager : PureSingleton<AssetBundleManager>
    {
        #region 变量、属性

        /// <summary>
        /// Ordered list that the Save methods write as a JSON array; AddAssetBundle does not check
        /// for duplicate names, and only the merge in SaveUpdateAssetBundleToLocal filters by
        /// abName.
        /// </summary>
        private List<AssetBundleData> assetBundleDatas = new List<AssetBundleData>();
        /// <summary>
        /// Keyed by abName, so the last record added for a name replaces the earlier one.
        /// </summary>
        private Dictionary<string, ManifestData> manifestDatas = new Dictionary<string, ManifestData>();
        private Dictionary<string, AssetBundleData> assetBundleDataDic = new Dictionary<string, AssetBundleData>();
        /// <summary>
        /// Public list that this class only appends to and clears.
        /// </summary>
        public List<ManifestName> manifestNames = new List<ManifestName>();

        #endregion

        #region manifest

        /// <summary>
        /// 清空所有的AssetBundleData
        /// </summary>
        public void ClearAllAssetBundle()
        {
            assetBundleDatas.Clear();
        }

        /// <summary>
        /// 清空所有的manifest内容
        /// </summary>
        public void ClearAllManifestData()
        {
            manifestDatas.Clear();
        }

        /// <summary>
        /// 清空所有的manifest名字
        /// </summary>
        public void ClearAllManifestName()
        {
            manifestNames.Clear();
        }

        /// <summary>
        /// 添加一个新的AssetBundleData
        /// </summary>
        public void AddAssetBundle(AssetBundleData data)
        {
            // Null records are dropped quietly so they never reach the JSON output.
            if (data == null)
            {
                return;
            }
            assetBundleDatas.Add(data);
        }

        public void AddManifestData(ManifestData data)
        {
            if (data == null)
            {
                return;
            }
            // When the map is empty, the saved temp manifest is loaded first so new records are
            // layered over it; that load clears the map and refills it from the file.
            if (manifestDatas.Count == 0)
            {
                RecoverManifestDataFromTemp();
            }
            // Indexer assignment instead of Add, so a repeated abName overwrites the entry rather
            // than throwing.
            manifestDatas[data.abName] = data;
        }

        /// <summary>
        /// 添加一个新的manifestName
        /// </summary>
        public void AddManifestName(ManifestName name)
        {
            manifestNames.Add(name);
        }

        /// <summary>
        /// 保存到本地
        /// </summary>
        public void SaveAssetBundleToLocal(string path)
        {
            // The path must be non-empty, since its last character is read; the trailing separator
            // lets file names be appended directly.
            if (path[path.Length - 1] != Path.DirectorySeparatorChar)
            {
                path += Path.DirectorySeparatorChar;
            }
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            #region 保存ABMap
            // CreateText truncates any existing map, so the file ends up holding only the current
            // in-memory list.
            FileInfo info = new FileInfo(path + PathRule.UpdateABMap);
            StreamWriter sw = info.CreateText();
            string jsonStr = JsonMapper.ToJson(assetBundleDatas);
            
            sw.WriteLine(jsonStr);
            sw.Close();
            sw.Dispose();
            #endregion

            // Only resVer is raised here; zipVer is left as it was.
            SaveUpdateVersions(path, false);
        }

        /// <summary>
        /// 保存更新内容到本地
        /// </summary>
        public void SaveUpdateAssetBundleToLocal(string path)
        {
            if (path[path.Length - 1] != Path.DirectorySeparatorChar)
            {
                path += Path.DirectorySeparatorChar;
            }
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            #region 保存ABMap
            string abMapPath = path + PathRule.UpdateABMap;

            // If a map already exists, its records are merged in. Saved entries whose abName is
            // not in memory are appended, and in-memory entries win on a name clash. Example:
            // memory holds A and B and the file holds B and C, so the written map is A, B from
            // memory, then C.
            if (File.Exists(abMapPath))
            {
                var jsonStr = File.ReadAllText(abMapPath);
                if (string.IsNullOrEmpty(jsonStr))
                {
                    // An empty file is read as an empty JSON array, so the merge adds nothing.
                    jsonStr = "[]";
                }
                var tmpUpdateAssetBundleDatas = Util.ToObject<List<AssetBundleData>>(jsonStr);
                assetBundleDatas.AddRange(tmpUpdateAssetBundleDatas.Where(d => !assetBundleDatas.Exists(a => a.abName == d.abName)).ToList());
            }

            FileInfo info = new FileInfo(path + PathRule.UpdateABMap);
            StreamWriter sw = info.CreateText();
            string mergedJson = JsonMapper.ToJson(assetBundleDatas);

            sw.WriteLine(mergedJson);
            sw.Close();
            sw.Dispose();
            #endregion

            SaveUpdateVersions(path, false);
        }

        private void SaveUpdateVersions(string path, bool isZip)
        {
            string versionsPath = path + PathRule.UpdateVersionsName;

            // Starts from the saved versions when the file exists and is non-empty, otherwise from
            // a new UpdateVersions. Example: saved resVer 4 and zipVer 2 with isZip true become
            // resVer 5 and zipVer 3.
            UpdateVersions updateVersions = new UpdateVersions();
            if (File.Exists(versionsPath))
            {
                var jsonStr = File.ReadAllText(versionsPath);
                if (!string.IsNullOrEmpty(jsonStr))
                {
                    updateVersions = Util.ToObject<UpdateVersions>(jsonStr);
                }
            }
            updateVersions.resVer++;
            if (isZip)
            {
                updateVersions.zipVer++;
            }

            FileInfo info = new FileInfo(path + PathRule.UpdateVersionsName);
            StreamWriter sw = info.CreateText();
            sw.WriteLine(Util.ToJson(updateVersions));
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// 保存更新内容到本地
        /// </summary>
        public void SaveAssetBundleToLocalZip(string path)
        {
            if (path[path.Length - 1] != Path.DirectorySeparatorChar)
            {
                path += Path.DirectorySeparatorChar;
            }
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            #region 保存ABMap
            // The zip map has its own file name, so a plain map in the same folder is left
            // untouched.
            FileInfo info = new FileInfo(path + PathRule.UpdateZipABMap);
            StreamWriter sw = info.CreateText();
            string jsonStr = JsonMapper.ToJson(assetBundleDatas);
            
            sw.WriteLine(jsonStr);
            sw.Close();
            sw.Dispose();
            #endregion

            // isZip true also raises zipVer, and ResUpdateMgr compares zipVer to decide whether to
            // fetch the zip package.
            SaveUpdateVersions(path, true);
        }

        /// <summary>
        /// 保存到本地
        /// </summary>
        public void SaveAssetBundleManifestData(string path)
        {
            // With no manifest records nothing is written, and any existing manifest file stays in
            // place.
            if (manifestDatas.Count == 0)
            {
                return;
            }
            if (path[path.Length - 1] != Path.DirectorySeparatorChar)
            {
                path += Path.DirectorySeparatorChar;
            }
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            #region 保存ABMap
            FileInfo info = new FileInfo(path + PathRule.ManifestMap);
            StreamWriter sw = info.CreateText();

            // Only the values are saved; on load, the keys are rebuilt from each record's abName.
            string jsonStr = JsonMapper.ToJson(manifestDatas.Values.ToList());
            
            sw.WriteLine(jsonStr);
            sw.Close();
            sw.Dispose();
            #endregion
        }

        /// <summary>
        /// 从本地设备中加载
        /// </summary>
        public void RecoverManifestDataFromLocal()
        {
            // Reads the resource folder, where ResInitMgr copies downloaded files before calling
            // this.
            string path = PathRule.ResPath + PathRule.ManifestMap;
            if (!File.Exists(path))
            {
                return;
            }
            // The map is cleared only once the file is known to exist. A missing file keeps the
            // current records, while an empty file leaves the map empty.
            manifestDatas.Clear();
            string text = File.ReadAllText(path);
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            List<ManifestData> savedDatas = Util.ToObject<List<ManifestData>>(text);
            savedDatas.ForEach((ManifestData abData) =>
            {
                manifestDatas[abData.abName] = abData;
            });
        }

        /// <summary>
        /// 从temp目录加载
        /// </summary>
        public void RecoverManifestDataFromTemp()
        {
            // The temp location is the persistent data folder plus the build target folder.
            string path = PathRule.AppPersistentDataPath + PathRule.buildTarget + "/" + PathRule.ManifestMap;
            if (!File.Exists(path))
            {
                return;
            }
            manifestDatas.Clear();
            string text = File.ReadAllText(path);
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            List<ManifestData> savedDatas = Util.ToObject<List<ManifestData>>(text);
            savedDatas.ForEach((ManifestData abData) =>
            {
                manifestDatas[abData.abName] = abData;
            });
        }

        /// <summary>
        /// 删除临时文件
        /// </summary>
        public void DeletemanifestDataFromTemp()
        {
            string path = PathRule.AppPersistentDataPath + PathRule.buildTarget + "/" + PathRule.ManifestMap;
            // File.Delete does nothing when the file is missing, but it throws when the folder
            // itself does not exist.
            File.Delete(path);
        }

        /// <summary>
        /// 使用路径取出对应的assetBundleData
        /// </summary>
        public ManifestData GetAssetBundleDataAtPath(string path)
        {
            // A null or empty path gives null without touching the map.
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            if (manifestDatas.ContainsKey(path))
            {
                return manifestDatas[path];
            }
            else
            {
                // Fallback lookup that replaces every /prefab/ segment. Example: a miss on
                // ui/prefab/login tries ui/update/login.
                string afterPath = path.Replace("/prefab/", "/update/");
                if (manifestDatas.ContainsKey(afterPath))
                {
                    return manifestDatas[afterPath];
                }
            }
            return null;
        }

        #endregion
    }
}
