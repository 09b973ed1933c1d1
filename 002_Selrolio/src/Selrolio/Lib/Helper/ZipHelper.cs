using System.IO;
using System.IO.Compression;

namespace Selrolio.Lib.Helper
{
    public static class ZipHelper
    {
        /// <summary>
        /// 把目录压缩成 zip；level 0 不压缩，1-5 最快，6 及以上最优。password/comment 不支持，传 null
        /// </summary>
        public static void ZipFolder(string zipPath, string folder, string password, string comment, int level)
        {
            zipPath = zipPath.Replace('\\', Path.DirectorySeparatorChar);
            folder = folder.Replace('\\', Path.DirectorySeparatorChar);
            var cl = level <= 0 ? CompressionLevel.NoCompression : (level < 6 ? CompressionLevel.Fastest : CompressionLevel.Optimal);
            if (File.Exists(zipPath))
            {
                File.Delete(zipPath);
            }
            ZipFile.CreateFromDirectory(folder, zipPath, cl, false);
        }

        public static void UnZipFile(string zipPath, string destDir)
        {
            zipPath = zipPath.Replace('\\', Path.DirectorySeparatorChar);
            destDir = destDir.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(destDir);
            using (var archive = ZipFile.OpenRead(zipPath))
            {
                foreach (var entry in archive.Entries)
                {
                    var target = Path.Combine(destDir, entry.FullName);
                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
        }
    }
}
