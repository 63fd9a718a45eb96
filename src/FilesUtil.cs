/*
 * Recursive directory copy and delete built on System.IO. copyFile copies the top-level files
 * first, then calls itself for each subdirectory with the matching destination path.
 */
using System.IO;

/// <summary>
/// 目录的复制与删除
/// </summary>
public static class FilesUtil
{
    /// <summary>
    /// 把 srcDir 下的所有文件（含子目录）复制到 dstDir；srcDir 不存在时什么也不做。
    /// keepExisting 为 true 时不覆盖 dstDir 里已有的文件。
    /// </summary>
    public static void copyFile(string srcDir, string dstDir, bool keepExisting)
    {
        if (!Directory.Exists(srcDir))
        {
            return;
        }
        // Creates dstDir and any missing parents, and does nothing if the directory already
        // exists.
        Directory.CreateDirectory(dstDir);
        foreach (string file in Directory.GetFiles(srcDir))
        {
            string target = Path.Combine(dstDir, Path.GetFileName(file));
            if (keepExisting && File.Exists(target))
            {
                continue;
            }
            // Overwrite is on, so when keepExisting is false an existing target is replaced.
            File.Copy(file, target, true);
        }
        foreach (string dir in Directory.GetDirectories(srcDir))
        {
            copyFile(dir, Path.Combine(dstDir, Path.GetFileName(dir)), keepExisting);
        }
    }

    /// <summary>
    /// 删除目录及其内容；目录不存在时什么也不做
    /// </summary>
    public static void deleteDirectory(string dir)
    {
        if (Directory.Exists(dir))
        {
            Directory.Delete(dir, true);
        }
    }
}
