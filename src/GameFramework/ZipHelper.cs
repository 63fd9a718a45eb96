/*
 * Unpacks a zip with SharpZipLib in two passes. GetAssetBundleZipCount counts file entries to give
 * the progress total. UncompressAllAssetBundles then writes each file and reports the running
 * count, so its last callback equals that total. Directory entries are skipped in both passes, and
 * folders are created only as files need them.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace GameFramework
{
    /// <summary>
    /// AssetBundle 压缩包（下载的 Android.zip）的解压
    /// </summary>
    public static class ZipHelper
    {
        /// <summary>
        /// 压缩包里的文件数（解压进度的总数）
        /// </summary>
        public static long GetAssetBundleZipCount(string zipPath)
        {
            long count = 0;
            using (ZipFile zip = new ZipFile(zipPath))
            {
                foreach (ZipEntry entry in zip)
                {
                    if (entry.IsFile)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// 把压缩包里的文件全部解压到 destDir（保留包内的目录），每解压一个文件用已解压的文件数回调 progress
        /// </summary>
        public static void UncompressAllAssetBundles(string zipPath, string destDir, Action<long> progress)
        {
            string root = Path.GetFullPath(destDir);
            // Adds a trailing separator so that a sibling folder such as dest2 cannot pass the
            // prefix check for dest.
            if (root[root.Length - 1] != Path.DirectorySeparatorChar)
            {
                root += Path.DirectorySeparatorChar;
            }
            long done = 0;
            byte[] buffer = new byte[4096];
            using (ZipFile zip = new ZipFile(zipPath))
            {
                foreach (ZipEntry entry in zip)
                {
                    if (!entry.IsFile)
                    {
                        continue;
                    }
                    // Example: root /data/ab/ with entry ../x resolves to /data/x, which fails
                    // StartsWith and stops with an exception; files written before that stay on
                    // disk.
                    string path = Path.GetFullPath(Path.Combine(root, entry.Name));
                    //不允许解压到目标目录以外
                    if (!path.StartsWith(root, StringComparison.Ordinal))
                    {
                        throw new IOException("zip entry outside the target folder: " + entry.Name);
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (Stream input = zip.GetInputStream(entry))
                    using (FileStream output = File.Create(path))
                    {
                        // One 4096-byte buffer is reused for every entry, and File.Create replaces
                        // any existing file.
                        StreamUtils.Copy(input, output, buffer);
                    }
                    done++;
                    progress(done);
                }
            }
        }
    }
}
