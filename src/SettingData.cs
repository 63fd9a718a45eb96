/*
 * Loads and saves the single SettingInfo object as a JSON file in Unity's persistent data folder.
 * setting stays null until InitSystemSet runs, and SaveUserSetting writes the whole object back,
 * replacing the file.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// 用户设置的读写：persistentDataPath 下的一个 JSON 文件。
/// </summary>
public static class SettingData
{
    private const string FileName = "UserSetting.json";

    public static SettingInfo setting;

    private static string FilePath
    {
        get { return Path.Combine(Application.persistentDataPath, FileName); }
    }

    /// <summary>
    /// 读取本地设置，没有文件时用默认值
    /// </summary>
    public static void InitSystemSet()
    {
        if (File.Exists(FilePath))
        {
            setting = DataSynHelper.ToObject<SettingInfo>(File.ReadAllText(FilePath));
        }
        else
        {
            setting = new SettingInfo();
        }
    }

    /// <summary>
    /// 保存设置
    /// </summary>
    public static void SaveUserSetting()
    {
        // Makes sure the folder exists before the file is written.
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath, DataSynHelper.ToJson(setting));
    }
}
