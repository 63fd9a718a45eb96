using System.IO;

/// <summary>
/// 文件操作
/// </summary>
public static class FileOperate
{
    /// <summary>
    /// 创建文件 filePath 所在的目录
    /// </summary>
    public static void CreateDirectory(string filePath)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(filePath));
    }
}
